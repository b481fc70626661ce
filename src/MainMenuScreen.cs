using System.Collections;
using System.Collections.Generic;
using allalor.screenmanager;
using UnityEngine;

/// <summary>
/// The main menu. It loops through the expansions new to the player, offering each in turn, and
/// leads to a local or online game, the options, the resume list and the cross-promotion.
/// </summary>
public class MainMenuScreen : BaseScreen
{
    /// <summary>Seconds each expansion of the loop stays on the new-content screen.</summary>
    const float NEW_DLC_LOOP_DELAY = 5f;

    public List<EGameVersion> m_newDLCToLoopList = new List<EGameVersion>();

    /// <summary>The panel of the games to resume, as the HUD holds one.</summary>
    public HudResumeGame m_HudResumeGame;

    int m_LoopIndex;

    void Start()
    {
        Debug.Log("MainMenuScreen::Start");
        MonoSingleton<GameManager>.Instance.OnMainMemnu();
        foreach (StoreItem aItem in MonoSingleton<CarcaStoreDataManager>.Instance.m_StoreItems)
        {
            if (aItem.VisibleOnStore)
            {
                m_newDLCToLoopList.Add(aItem.GameVersion);
            }
        }
        ResetLoop();
    }

    /// <summary>Starts the loop of new expansions again from the first one.</summary>
    public void ResetLoop()
    {
        m_LoopIndex = 0;
        StopAllCoroutines();
        StartCoroutine(LoopNewDLC());
    }

    /// <summary>Shows the expansions of the list in turn on the new-content screen while any is left.</summary>
    IEnumerator LoopNewDLC()
    {
        while (m_newDLCToLoopList.Count > 0)
        {
            BaseScreen aScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.NewDLCScreen) ?? MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.NewDLCScreen);
            (aScreen as NewDLCScreen).SelectExpansion(m_newDLCToLoopList[m_LoopIndex % m_newDLCToLoopList.Count]);
            m_LoopIndex++;
            yield return new WaitForSeconds(NEW_DLC_LOOP_DELAY);
        }
    }

    #region Button Methods
    /// <summary>A new local game: its setup starts with the player selection.</summary>
    public void OnLocalGameClick()
    {
        OnSecureClick(() =>
        {
            MonoSingleton<GameManager>.Instance.GameInfo.Reset("GameManager");
            ShowScreenAndCloseCurrent(EScreen.PlayerSelectionScreen, false, new GameCreationInfo(), true);
        });
    }

    public void OnOnlineGameClick()
    {
        OnSecureClick(() => ShowScreenAndCloseCurrent(EScreen.MultiplayerMenuScreen, false, null, true));
    }

    public void OnOptionClick()
    {
        OnSecureClick(() => ShowScreenAndCloseCurrent(EScreen.OptionScreen, false, null, true));
    }

    public void OnResumeGameClick()
    {
        m_HudResumeGame.OnShowClick();
    }

    public void OnCrossPromoClick()
    {
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.CrossPromoScreen);
    }
    #endregion
}
