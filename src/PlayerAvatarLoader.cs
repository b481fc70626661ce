using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts a player's picture on an image. Online pictures are not fetched here; the image keeps
/// its default picture.
/// </summary>
public class PlayerAvatarLoader : MonoBehaviour
{
    public int WWWPlayerID { get; private set; }

    public void Init(int aWWWPlayerID, Image aImage)
    {
        WWWPlayerID = aWWWPlayerID;
    }
}
