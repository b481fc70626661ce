using System.Collections.Generic;
using allalor.screenmanager;
using UnityEngine;

/// <summary>
/// The main menu. It loops through the expansions new to the player, offering each in turn.
/// </summary>
public class MainMenuScreen : BaseScreen
{
    public List<EGameVersion> m_newDLCToLoopList = new List<EGameVersion>();

    int m_LoopIndex;

    void Start()
    {
        Debug.Log("MainMenuScreen::Start");
        MonoSingleton<GameManager>.Instance.OnMainMemnu();
    }

    /// <summary>Starts the loop of new expansions again from the first one.</summary>
    public void ResetLoop()
    {
        m_LoopIndex = 0;
    }
}
