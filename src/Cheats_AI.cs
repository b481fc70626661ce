/*
 * Cheat entries that set up the shared GameInfo for test games. The functional-test cheat resets
 * GameInfo, adds one AI player per slot through AddPlayer, and loads a local game only when at
 * least two players were added. The wait cheat turns on both AI wait flags.
 */
using Allalor.Igloo.CheatManager;
using allalor.screenmanager;
using UnityEngine;


public class Cheats_AI {
    /// <summary>
    /// Prompt text shown as each slot's default value. AddPlayer treats it like "N" and adds no
    /// player.
    /// </summary>
    private const string DEFAULT = "\"N\"one |\"E\"asy | \"M\"edium | \"H\"ard | \"C\"hampion";
    private static int m_AICount;
    private static bool m_WaitEachTurn;

    [Cheat("AI", "Wait AI Mode")]
    public static void TriggerAiWaitDegug() {
        MonoSingleton<GameManager>.Instance.GameInfo.IsAiWaitDebug = true;
        MonoSingleton<GameManager>.Instance.GameInfo.WaitAI = true;
    }

    /// <summary>
    /// The six DEFAULT entries line up with the six level parameters.
    /// </summary>
    [Cheat("AI", "Start AI Functional Test", false, new object[] { DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT }, 0)]
    public static void TriggerAIFunctionalTest(string AI1Level, string AI2Level, string AI3Level, string AI4Level, string AI5Level, string AI6Level) {
        int i = 0;

        MonoSingleton<GameManager>.Instance.GameInfo.Reset("GameManager");
        MonoSingleton<GameManager>.Instance.GameInfo.IsOnline = false;

        i = AddPlayer(i, AI1Level);
        i = AddPlayer(i, AI2Level);
        i = AddPlayer(i, AI3Level);
        i = AddPlayer(i, AI4Level);
        i = AddPlayer(i, AI5Level);
        i = AddPlayer(i, AI6Level);

        // With fewer than two players, GameInfo stays reset but no game is loaded. For example,
        // "E" followed by five "N" gives i = 1 and returns here.
        if (i < 2) {
            return;
        }

        MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.MakeEventVersion();
        MonoSingleton<GameManager>.Instance.GameInfo.CarcGameState.StartColorAssignment();

        MonoSingleton<GameManager>.Instance.LoadGame();

        MonoSingleton<GameManager>.Instance.GameInfo.IsAIFunctionalTest = true;

        Debug.Log("TestCheat");

        MonoSingleton<CheatManager>.Instance.HideCheats();
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreenOnLayer("Main");
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreenOnLayer("Dialog");
        MonoSingleton<ScreenManager>.Instance.RemoveAllScreenOnLayer("Hud");
    }

    /// <summary>
    /// Adds one player for a level letter in either case and returns the next free id, which is
    /// passed as all three id arguments. A skipped slot returns aId unchanged, so ids stay
    /// consecutive: "H", "N", "c" gives "AI 1 (Hard)" with id 0 and "AI 2 (Champion)" with id 1.
    /// </summary>
    private static int AddPlayer(int aId, string aAILevel) {
        int lNewId = aId;
        ECreatePlayerType lType = ECreatePlayerType.None;
        string lPlayerName = "AI " + (lNewId + 1);

        if (aAILevel == DEFAULT || aAILevel == "N" || aAILevel == "n") {
            return lNewId;
        }
        else if (aAILevel == "E" || aAILevel == "e") {
            lPlayerName += " (Easy)";
            lType = ECreatePlayerType.AIEasy;
        }
        else if (aAILevel == "M" || aAILevel == "m") {
            lPlayerName += " (Medium)";
            lType = ECreatePlayerType.AIMedium;
        }
        else if (aAILevel == "H" || aAILevel == "h") {
            lPlayerName += " (Hard)";
            lType = ECreatePlayerType.AIHard;
        }
        else if (aAILevel == "C" || aAILevel == "c") {
            lPlayerName += " (Champion)";
            lType = ECreatePlayerType.AIExpert;
        }

        // Any string not matched above reaches here with type None and the bare name.
        MonoSingleton<GameManager>.Instance.GameInfo.AddPlayer(lType, lPlayerName, lNewId, lNewId, lNewId);

        return lNewId + 1;
    }
}
