using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The panel with a lobby player's details, shared by the rows of the player lists.
/// </summary>
public class PlayerDetailInfoElement : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;

    Action m_OnClose;
    Action m_OnShow;

    public void SetCloseButtonEventHandler(Action aHandler)
    {
        m_OnClose = aHandler;
    }

    public void SetOnShowEventHandler(Action aHandler)
    {
        m_OnShow = aHandler;
    }

    public void Show(AsmodeePlayer aPlayer, Vector3 aPosition)
    {
        m_NameText.text = aPlayer.Name;
        transform.position = aPosition;
        gameObject.SetActive(true);
        if (m_OnShow != null)
        {
            m_OnShow();
        }
    }

    public void OnCloseClick()
    {
        gameObject.SetActive(false);
        if (m_OnClose != null)
        {
            m_OnClose();
        }
    }
}
