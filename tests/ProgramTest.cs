using System;
using System.Collections.Generic;
using System.IO;
using allalor.carcassonne.input;
using allalor.screenmanager;
using RentaBex.WelviNor.Allalor.Domain.GameState.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// What the tests of the program run in the engine stand-in share: a reset engine around each test,
// a save folder of its own, the boot, the game and the touch input.
[Collection("Resources folder")]
public abstract class ProgramTest : IDisposable
{
    protected readonly string m_SaveFolder;
    protected readonly StringWriter m_Error;
    readonly TextWriter m_OldError = Console.Error;
    readonly bool m_NoExceptionAtEnd;

    /// <summary>
    /// With aCaptureErrors what the program writes to stderr goes to m_Error; with aNoExceptionAtEnd
    /// Dispose also asserts that no "[Exception]" was written.
    /// </summary>
    protected ProgramTest(bool aCaptureErrors = false, bool aNoExceptionAtEnd = false)
    {
        m_SaveFolder = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid());
        m_NoExceptionAtEnd = aNoExceptionAtEnd;
        Host.Reset();
        IglooSaveGameManager.SaveFolderSetting = m_SaveFolder;
        if (aCaptureErrors)
        {
            m_Error = new StringWriter();
            Console.SetError(m_Error);
        }
    }

    public virtual void Dispose()
    {
        Host.Reset();
        if (m_Error != null)
        {
            Console.SetError(m_OldError);
        }
        IglooSaveGameManager.SaveFolderSetting = null;
        if (Directory.Exists(m_SaveFolder))
        {
            Directory.Delete(m_SaveFolder, true);
        }
        if (m_NoExceptionAtEnd)
        {
            AssertNoException();
        }
    }

    protected static GameInstance Game
    {
        get { return GameManager.Instance.Game; }
    }

    protected void AssertNoException(string aWhere = "")
    {
        Assert.False(m_Error.ToString().Contains("[Exception]"), aWhere + m_Error);
    }

    /// <summary>
    /// Boots as the program does on a reset engine: frames run until the main menu is attached (and
    /// aAlsoUntil holds, when given).
    /// </summary>
    protected static void Boot(int aMaxFrames = 900, Func<bool> aAlsoUntil = null)
    {
        Host.Reset();
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        Assert.True(Host.RunUntil(() => ScreenManager.IsInstantiated && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen) && (aAlsoUntil == null || aAlsoUntil()), aMaxFrames));
    }

    /// <summary>
    /// Seats the players in turn order as the setup screens do (aSeats[i] named aNames[i], local id
    /// aIds[i]), turns aOptions on and has the game load: with a start event whose deck holds the
    /// named tiles, or on the deck the game deals itself when none is named. Answers the tiles the
    /// deck was taken from (null without a deck).
    /// </summary>
    protected static List<TileData> LoadGame(ECreatePlayerType[] aSeats, string[] aNames, int[] aIds, string[] aDeck, params EGameOption[] aOptions)
    {
        CarcGameInfo tInfo = GameManager.Instance.GameInfo;
        tInfo.RemoveAllPlayer();
        for (int i = 0; i < aSeats.Length; i++)
        {
            tInfo.AddPlayer(aSeats[i], aNames[i], aIds[i], aIds[i], i);
        }
        int tOptions = 0;
        foreach (EGameOption tOption in aOptions)
        {
            tInfo.AddOption(tOption);
            tOptions |= 1 << (int)tOption;
        }
        List<TileData> tTiles = null;
        if (aDeck.Length > 0)
        {
            tTiles = TileManager.Instance.CreateGameTiles(tInfo.GameVersions);
            List<int> tDeck = new List<int>();
            foreach (string tName in aDeck)
            {
                tDeck.Add(tTiles.Find(t => t.m_Name == tName && !t.IsStartingTile && !tDeck.Contains(t.m_Key)).m_Key);
            }
            List<int> tIds = new List<int>(aIds);
            tInfo.CarcGameState.Events.Add(new StartGameEvent(aIds[0], tInfo.GameVersions.FlagValue, tOptions, tDeck, tIds, tIds, tIds.ConvertAll(i => 0), new List<string>(aNames), tIds));
        }
        GameManager.Instance.LoadGame();
        return tTiles;
    }

    /// <summary>
    /// LoadGame, then frames run until the game has started.
    /// </summary>
    protected static List<TileData> StartGame(ECreatePlayerType[] aSeats, string[] aNames, int[] aIds, string[] aDeck, params EGameOption[] aOptions)
    {
        List<TileData> tTiles = LoadGame(aSeats, aNames, aIds, aDeck, aOptions);
        Assert.True(Host.RunUntil(() => Game != null && Game.GameStarted && !GameManager.Instance.IsLoadingGame, 300));
        return tTiles;
    }

    /// <summary>The screen attached as aScreen, once two frames have run.</summary>
    protected static T Shown<T>(EScreen aScreen) where T : BaseScreen
    {
        Host.Run(2);
        return (T)ScreenManager.Instance.GetScreen(aScreen);
    }

    /// <summary>A serialized reference of a screen, as its prefab links it.</summary>
    protected static T Field<T>(object aOwner, string aName)
    {
        return (T)aOwner.GetType().GetField(aName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(aOwner);
    }

    protected static void Touch(GameObject aObject)
    {
        TouchInfo tTouch = new TouchInfo();
        tTouch.ClickDetectorObjects.Add(aObject.GetComponent<ClickDetector>());
        InputManager.Instance.OnTouchUp(tTouch);
        Host.Run(10);
    }
}
