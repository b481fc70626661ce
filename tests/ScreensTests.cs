/*
 * Checks the program's boot through the frame loop and that each EScreen value can be attached on
 * a freshly booted main menu. The base constructor captures stderr, so each check can fail on any
 * "[Exception]" written along the way.
 */
using System;
using allalor.igloo.managers;
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The program's boot through the frame loop, and every screen opened from the main menu.
public class ScreensTests : ProgramTest
{
    /// <summary>
    /// Passing true captures stderr, which AssertNoException needs. The end-of-test check stays
    /// off, so each test calls AssertNoException itself.
    /// </summary>
    public ScreensTests()
        : base(true)
    {
    }

    [Fact]
    public void BootAttachesTheMainMenu()
    {
        Boot(300);
        Host.Run(2);

        Assert.IsType<MainMenuScreen>(ScreenManager.Instance.GetScreen(EScreen.MainMenuScreen));
        Assert.False(ApplicationManager.Instance.IsAppBoot);
        Assert.Equal(EScene.MenuScene.ToString(), SceneManager.GetActiveScene().name);
        Assert.Equal("Play again", LorvaTor.Localization.LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_DOUBLE_TURN"));
        AssertNoException();
    }

    [Fact]
    public void EveryScreenOpensFromTheMainMenu()
    {
        foreach (EScreen tScreen in Enum.GetValues(typeof(EScreen)))
        {
            // Booting again for each screen keeps a screen from leaving state behind for the next
            // one.
            Boot(300);
            BaseScreen tOpened = ScreenManager.Instance.AttachScreen(tScreen);
            Host.Run(3);

            Assert.True((object)tOpened != null && tOpened.Screen == tScreen, tScreen + " is not open");
            AssertNoException(tScreen + ": ");
        }
        // The reset runs before the last check, so exceptions written while tearing down are
        // caught too.
        Host.Reset();
        AssertNoException();
    }
}
