using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's picture. Online pictures are not fetched here; every player shows the default one.
/// </summary>
public class PlayerAvatar : MonoBehaviour
{
    public Image m_Image;
    public Sprite m_DefaultAvatar;

    public int WWWPlayerID { get; private set; }

    public void InitAvatar(com.zenmerix.Player aPlayer, bool aShowOnline)
    {
        InitAvatar(aPlayer != null ? aPlayer.w_w_w_id : 0, aShowOnline);
    }

    public void InitAvatar(int aWWWPlayerID, bool aShowOnline)
    {
        WWWPlayerID = aWWWPlayerID;
        m_Image.sprite = m_DefaultAvatar;
    }

    public void InitMyAvatar(bool aIsOnlineGame)
    {
        com.zenmerix.Player aPlayer = aIsOnlineGame ? MonoSingleton<AsmodeeManager>.Instance.DowManager.GetMyPlayer() : null;
        InitAvatar(aPlayer, aIsOnlineGame);
    }
}
