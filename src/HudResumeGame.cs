/*
 * Shows a panel listing games the player can resume, split into an online tab (in-progress games
 * from the async manager) and an offline tab (local save games). Start asks for a refresh of the
 * remote list, starts the panel hidden and subscribes to the game-list event, whose handler
 * rebuilds only the online rows. OnShowClick makes the panel visible, adds rows for local saves
 * and picks the starting tab. The tab buttons flip m_IsOnlineDisplayed, and RefreshGameListDisplay
 * then shows only the rows whose IsOnline matches it. All spawned rows are tracked in
 * m_GameListObj, which ClearList destroys and empties on hide and on destroy.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Showing and hiding go through this CanvasGroup's alpha, interactable and blocksRaycasts, so this
/// GameObject itself stays active while the panel is hidden.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class HudResumeGame : MonoBehaviour
{
    public GameObject m_ImageBlockerGameObject;

    public GameObject m_ResumeGameGameObject;

    public GameObject m_NoResultText;

    public Animator m_OnlineBtnAnimator;

    public Animator m_OfflineBtnAnimator;

    public GameObject m_GameListExpansionPrefab;

    public GameObject m_GameListOfflinePrefab;

    public GameObject m_GameListOnlinePrefab;

    public Transform m_GameListParent;

    // Selector
    private bool m_IsOnlineDisplayed = false;
    /// <summary>
    /// A reused buffer that Update refills each frame, so it does not allocate a new array for the
    /// child lookup.
    /// </summary>
    private List<ResumeListGame> m_ActiveResumeSlot = new List<ResumeListGame>();

    // Load into Game display method
    private List<ResumeListGame> m_GameListObj = new List<ResumeListGame>();

    void Start()
    {
        // The row prefabs of the list hold the row component.
        m_GameListOfflinePrefab.AddComponent<ResumeListGame>();
        m_GameListOnlinePrefab.AddComponent<ResumeListGame>();
        MonoSingleton<NordadexManager>.Instance.ForceRefreshResumeGameList();
        // The panel starts hidden and with no rows.
        OnHideClick();

        // The listener is removed again in OnDestroy.
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveGameList);
    }

    void Update()
    {
        // Only components on active children are collected; when none are found, the no-result
        // text is shown.
        m_GameListParent.GetComponentsInChildren(false, m_ActiveResumeSlot);
        m_NoResultText.SetActive(m_ActiveResumeSlot.Count == 0);
    }

    /// <summary>
    /// Removes every online row, adds one row per in-progress game except the current one, then
    /// reapplies the tab filter. Offline rows are left as they are.
    /// </summary>
    private void OnReceiveGameList()
    {
        // clear online gameobjects
        for (int i = 0; i < m_GameListObj.Count; i++)
        {
            // Entries that were already destroyed, and offline rows, are skipped rather than
            // removed.
            if (m_GameListObj[i] == null || !m_GameListObj[i].IsOnline)
                continue;
            Destroy(m_GameListObj[i].gameObject);
            // RemoveAt shifts the later rows down by one, so i-- makes the loop check the same
            // index again. With rows [online, offline], i=0 removes the online row, i drops to -1
            // and then back to 0, and the loop reaches the offline row.
            m_GameListObj.RemoveAt(i);
            i--;
        }

        // generate online gameobject
        List<com.zenmerix.async.StatusReport> lCurrentInProgressUserGameList = MonoSingleton<NordadexManager>.Instance.DowManager.CurrentInProgressUserGameList;
        for (int i = 0; i < lCurrentInProgressUserGameList.Count; i++)
        {
            // The game already being played is not offered for resuming.
            if (MonoSingleton<NordadexManager>.Instance.DowManager.IsCurrentGame(lCurrentInProgressUserGameList[i].game_id))
                continue;
            AddElement(lCurrentInProgressUserGameList[i]);
        }
        RefreshGameListDisplay();
    }
    public void OnDestroy()
    {
        // Remove Listener
        if (MonoSingleton<GenericEventManager>.Instance != null)
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnReceiveUserGameList, OnReceiveGameList);

        // Destroys any rows that are still alive when the panel is destroyed.
        ClearList();
    }


    // OnClick
    public void OnShowClick()
    {
        MonoSingleton<NordadexManager>.Instance.ForceRefreshResumeGameList();

        m_ResumeGameGameObject.SetActive(true);
        m_ImageBlockerGameObject.SetActive(true);
        GetComponent<CanvasGroup>().alpha = 1f;
        GetComponent<CanvasGroup>().interactable = true;
        GetComponent<CanvasGroup>().blocksRaycasts = true;

        if (m_GameListObj == null)
        {
            m_GameListObj = new List<ResumeListGame>();
        }
        // The offline check is not a pure query: SetLocalSaveGame also adds the local-save rows.
        bool lHasOnlineGame = MonoSingleton<NordadexManager>.Instance.DowManager.CurrentInProgressUserGameList.Count > 0;
        bool lHasOfflineGame = SetLocalSaveGame();
        // Online is shown unless there are no online games and other local saves were listed.
        m_IsOnlineDisplayed = lHasOnlineGame || !lHasOfflineGame;

        // This runs after m_ResumeGameGameObject is activated above, so the early return in
        // RefreshGameListDisplay does not skip it.
        RefreshGameListDisplay();
    }

    public void OnHideClick()
    {
        GetComponent<CanvasGroup>().alpha = 0;
        GetComponent<CanvasGroup>().interactable = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        m_ResumeGameGameObject.SetActive(false);
        m_ImageBlockerGameObject.SetActive(false);
        // Hiding destroys every row, so local rows are rebuilt on each show and online rows come
        // back only through OnReceiveGameList.
        ClearList();

    }

    public void OnOnlineGameClick()
    {
        m_IsOnlineDisplayed = true;
        RefreshGameListDisplay();
    }

    public void OnOfflineGameClick()
    {
        m_IsOnlineDisplayed = false;
        RefreshGameListDisplay();
    }

    private void ClearList()
    {
        for (int i = 0; i < m_GameListObj.Count; i++)
        {
            if (m_GameListObj[i] != null)
            {
                Destroy(m_GameListObj[i].gameObject);
            }
        }
        m_GameListObj.Clear();
    }

    private bool SetLocalSaveGame()
    {
        bool foundOther = false;
        // Returns true only if at least one save other than the current one was added as a row.
        Dictionary<string, SaveGameDataManager.SaveGameStruct> lSaveGameList = MonoSingleton<IglooSaveGameManager>.Instance.SaveGameList;
        if (lSaveGameList.Count > 0)
        {
            for (int i = 0; i < lSaveGameList.Count; i++)
            {
                // ElementAt walks the dictionary's keys each time, so rows follow the dictionary's
                // enumeration order.
                SaveGameDataManager.SaveGameStruct lSaveGame = lSaveGameList[lSaveGameList.Keys.ElementAt(i)];
                // The current save is left out of the list; the listed ones make the offline tab the
                // default.
                if (MonoSingleton<IglooSaveGameManager>.Instance.CurrentSaveGame != lSaveGame.m_StorageFile.FileName)
                {
                    this.AddElement(lSaveGame);
                    foundOther = true;
                }
            }
        }
        return foundOther;
    }

    private void RefreshGameListDisplay()
    {
        // While the panel is hidden, the button states and row visibility are left untouched.
        if (!m_ResumeGameGameObject.activeSelf)
        {
            return;
        }
        if (m_IsOnlineDisplayed)
        {
            m_OfflineBtnAnimator.SetTrigger("Normal");
            m_OnlineBtnAnimator.SetTrigger("Highlighted");
        }
        else
        {
            m_OfflineBtnAnimator.SetTrigger("Highlighted");
            m_OnlineBtnAnimator.SetTrigger("Normal");
        }
        for (int i = 0; i < m_GameListObj.Count; i++)
        {
            var item = m_GameListObj[i];
            if (item == null)
                continue;
            // A row is shown only when its online flag matches the selected tab.
            item.Show(m_IsOnlineDisplayed == item.IsOnline);
        }
    }

    private void AddElement(com.zenmerix.async.StatusReport aStatusReport)
    {
        // A null status report gets the offline prefab; otherwise the online prefab is used.
        var go = Instantiate(aStatusReport == null ? m_GameListOfflinePrefab : m_GameListOnlinePrefab);
        go.transform.SetParent(m_GameListParent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        ResumeListGame lResumeGameListItem = go.GetComponent<ResumeListGame>();
        lResumeGameListItem.StatusReport = aStatusReport;
        // Tracking the row here lets ClearList and OnReceiveGameList destroy it later.
        m_GameListObj.AddUnique(lResumeGameListItem);
    }

    private void AddElement(SaveGameDataManager.SaveGameStruct aInfo)
    {
        var go = Instantiate(m_GameListOfflinePrefab);
        go.transform.SetParent(m_GameListParent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        ResumeListGame lResumeGameListItem = go.GetComponent<ResumeListGame>();
        // Local-save rows receive the save info instead of a status report.
        lResumeGameListItem.SetLocalSaveGameInfo(aInfo);
        m_GameListObj.AddUnique(lResumeGameListItem);
    }
}
