/*
 * Static cheat entries for unit testing that mostly act on GameManager's round-replay state.
 * Cheat_LoadRound holds -1 when no round is forced, and OrigineLocalGameInfo keeps the game that
 * LoadRound started from so that ResetRound can resume it.
 */
using Allalor.Igloo.CheatManager;
using allalor.screenmanager;

public class Cheat_UnitTest {
    [Cheat("Unit Test", "Display Unit Test Window")]
    public static void DisplayUnitTest() {
        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.UnitTest);
        MonoSingleton<CheatManager>.Instance.HideCheats();
    }

    [Cheat("Unit Test", "Force Save Local Game")]
    public static void ForceSaveLocalGame() {
        // -1 marks that no round is forced, and it is cleared before the save is taken.
        MonoSingleton<GameManager>.Instance.Cheat_LoadRound = -1;

        if (MonoSingleton<GameManager>.Instance.Game != null) {
            MonoSingleton<GameManager>.Instance.SaveLocalGame(true, false);
        }

        MonoSingleton<CheatManager>.Instance.HideCheats();
    }

    [Cheat("Unit Test", "Stop Unit Test")]
    public static void StopUnitTest() {
        MonoSingleton<UnitTestManager>.Instance.UnitTest_DirtyStop();

        MonoSingleton<CheatManager>.Instance.HideCheats();
    }

    [Cheat("Unit Test", "Load round", false, new object[] { 1 }, 0)]
    public static void LoadRound(int aRound) {
        // Only the first LoadRound since a reset records the starting game. Later calls keep that
        // record, so ResetRound goes back to the game from before any replay.
        if (MonoSingleton<GameManager>.Instance.Cheat_LoadRound == -1) {
            MonoSingleton<GameManager>.Instance.OrigineLocalGameInfo = MonoSingleton<GameManager>.Instance.CurrentLocalGameInfo;
        }

        MonoSingleton<GameManager>.Instance.Cheat_LoadRound = aRound;
        MonoSingleton<GameManager>.Instance.Cheat_IndexRound = 0;

        if (MonoSingleton<GameManager>.Instance.Game != null) {
            // A game without a storage file is saved first and then resumed with the forced round
            // set above.
            if (MonoSingleton<GameManager>.Instance.CurrentLocalGameInfo.m_StorageFile == null) {
                MonoSingleton<GameManager>.Instance.SaveLocalGame(true, false);
            }

            MonoSingleton<GameManager>.Instance.ResumeLocalGame(MonoSingleton<GameManager>.Instance.CurrentLocalGameInfo);
        }

        MonoSingleton<CheatManager>.Instance.HideCheats();
    }

    [Cheat("Unit Test", "Reset Load round")]
    public static void ResetRound() {
        MonoSingleton<GameManager>.Instance.Cheat_LoadRound = -1;
        MonoSingleton<GameManager>.Instance.Cheat_IndexRound = 0;

        // Resumes the game recorded by the first LoadRound. When that game has no storage file,
        // nothing is resumed and the cheat menu stays open.
        if (MonoSingleton<GameManager>.Instance.OrigineLocalGameInfo.m_StorageFile != null) {
            MonoSingleton<GameManager>.Instance.ResumeLocalGame(MonoSingleton<GameManager>.Instance.OrigineLocalGameInfo);

            MonoSingleton<CheatManager>.Instance.HideCheats();
        }
    }
}
