/*
 * Lets the player fill five seats with friends. Start builds the five slot views from the players
 * already in PlayersBySlotIndex, subscribes RefreshFriendList to the friend list event and builds
 * one row per friend; OnDestroy removes the subscription. Selecting a row calls InvitePlayer,
 * which seats the friend in the slot that GetNextAvailableSlot chooses. A slot's kick button calls
 * KickPlayer, which makes the matching row selectable again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class InviteFriendScreen : allalor.screenmanager.BaseScreen {
    public GameObject m_FriendListPrefab;
    public Transform m_FriendListParent;
    public GameObject m_FriendSlotPrefab;
    public Transform m_FriendSlotParent;
    public TextMeshProUGUI m_FriendSearch;

    private List<InviteFriendSlot> m_FriendSlot;
    private List<InviteFriendElement> m_FriendObj;

    protected override void Awake()
    {
        base.Awake();
        // The parts the seat and friend row prefabs hold.
        m_FriendSlotPrefab.AddComponent<Animator>();
        m_FriendSlotPrefab.AddComponent<InviteFriendSlot>();
        m_FriendListPrefab.AddComponent<InviteFriendElement>();
    }

    void Start()
    {
        // Both lists are created before the event subscription and the first refresh, and both of
        // those use m_FriendObj.
        m_FriendObj = new List<InviteFriendElement>();
        m_FriendSlot = new List<InviteFriendSlot>();

        MonoSingleton<AsmodeeManager>.Instance.DowManager.OnReceiveFriendListOnlineEvent += RefreshFriendList;

        // Seat indices run from 0 to 4; a seat with no entry in PlayersBySlotIndex starts empty.
        for (int i = 0; i < 5; ++i)
        {
            GameObject friendSlot = Instantiate(m_FriendSlotPrefab);
            friendSlot.transform.SetParent(m_FriendSlotParent);
            friendSlot.transform.localScale = Vector3.one;
            friendSlot.transform.localPosition = Vector3.zero;
            InviteFriendSlot slot = friendSlot.GetComponent<InviteFriendSlot>();
            if (MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex.ContainsKey(i))
            {
                slot.SetInitialPlayer(this, MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex[i], i);
            }
            else
            {
                slot.SetInitialPlayer(this, null, i);
            }

            m_FriendSlot.Add(slot);
        }

        RefreshFriendList();
    }

    protected override void OnDestroy()
    {
        MonoSingleton<AsmodeeManager>.Instance.DowManager.OnReceiveFriendListOnlineEvent -= RefreshFriendList;
        base.OnDestroy();
    }

    /// <summary>
    /// Rebuilds the rows from the friend list; Start calls it and so does every friend list event.
    /// </summary>
    private void RefreshFriendList()
    {
        // Old rows are destroyed first so a refresh never duplicates them; each new row works out
        // its availability from the seated players in SetPlayer.
        m_FriendObj.ForEach(f => Destroy(f.gameObject));
        m_FriendObj.Clear();

        for (int i = 0; i < MonoSingleton<GameManager>.Instance.GameInfo.Friends.Count; ++i)
        {
            GameObject friendList = Instantiate(m_FriendListPrefab);
            friendList.transform.SetParent(m_FriendListParent);
            friendList.transform.localScale = Vector3.one;
            friendList.transform.localPosition = Vector3.zero;
            InviteFriendElement item = friendList.GetComponent<InviteFriendElement>();
            item.SetPlayer(this, MonoSingleton<GameManager>.Instance.GameInfo.Friends[i].DOWPlayer);
            m_FriendObj.Add(item);
        }
    }

    public void OnBackClick()
    {
        MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.RemoveScreen(this);
    }

    public void OnSearchFriendClick()
    {
        for (int i = 0; i < m_FriendObj.Count; ++i)
        {
            InviteFriendElement item = m_FriendObj[i];
            // Matches on a case-insensitive substring of the trimmed search text; an empty search
            // matches every name, so all rows show.
            item.gameObject.SetActive(item.Player.Name.ToLower().Contains(m_FriendSearch.text.ToLower().Trim()));
        }
    }

    public void OnCancelSearchFriendClick()
    {
        // Clears only the text; which rows are visible changes only when OnSearchFriendClick runs
        // again.
        m_FriendSearch.text = string.Empty;
    }

    public void InvitePlayer(AsmodeePlayer aPlayer)
    {
        InviteFriendSlot slot = GetNextAvailableSlot();
        slot.ChangePlayer(aPlayer);
    }

    /// <summary>
    /// No friend row is made available when the kicked player has none, for example an AI seat.
    /// </summary>
    public void KickPlayer(int aPlayerSlotIndex)
    {
        // Reads the player still seated at this index, so the slot has to call this before it
        // removes its player.
        AsmodeePlayer kickedPlayer = MonoSingleton<GameManager>.Instance.GameInfo.GetPlayerAtIndex(aPlayerSlotIndex);

        int id = -1;
        for (int i = 0; i < m_FriendObj.Count; ++i)
        {
            if (m_FriendObj[i].Player.WWWPlayerID == kickedPlayer.WWWPlayerID)
            {
                id = i;
                break;
            }
        }

        if (id >= 0)
        {
            m_FriendObj[id].OnPlayerKicked();
        }
    }

    /// <summary>
    /// Picks the first empty seat, else the first AI seat, else seat 0, whose player is then
    /// replaced. For example, seats human, AI, human, empty, AI give index 3; with no empty seat
    /// the same layout gives index 1.
    /// </summary>
    private InviteFriendSlot GetNextAvailableSlot()
    {
        for (int i = 0; i < m_FriendSlot.Count; ++i)
        {
            if (m_FriendSlot[i].Player == null)
            {
                return m_FriendSlot[i];
            }
        }
        // This loop runs only when every seat has a player, so Player is not null here.
        for (int i = 0; i < m_FriendSlot.Count; ++i)
        {
            if (m_FriendSlot[i].Player.Agent.PlayerType == EPlayerType.AI)
            {
                return m_FriendSlot[i];
            }
        }

        return m_FriendSlot[0];
    }
}
