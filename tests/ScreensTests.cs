using System;
using System.IO;
using allalor.igloo.managers;
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The program's boot through the frame loop, and every screen opened from the main menu.
[Collection("Resources folder")]
public class ScreensTests : IDisposable
{
    private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "screens-tests-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_OldError = Console.Error;
    private readonly StringWriter m_Error = new StringWriter();

    public ScreensTests()
    {
        IglooSaveGameManager.SaveFolderSetting = m_Folder;
        Console.SetError(m_Error);
    }

    public void Dispose()
    {
        Host.Reset();
        Console.SetError(m_OldError);
        IglooSaveGameManager.SaveFolderSetting = null;
        if (Directory.Exists(m_Folder))
        {
            Directory.Delete(m_Folder, true);
        }
    }

    private static void BootToMainMenu()
    {
        Host.Reset();
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        Assert.True(Host.RunUntil(() => ScreenManager.IsInstantiated && ScreenManager.Instance.ScreenExist(EScreen.MainMenuScreen), 300));
    }

    [Fact]
    public void BootAttachesTheMainMenu()
    {
        BootToMainMenu();
        Host.Run(2);

        Assert.IsType<MainMenuScreen>(ScreenManager.Instance.GetScreen(EScreen.MainMenuScreen));
        Assert.False(ApplicationManager.Instance.IsAppBoot);
        Assert.Equal(EScene.MenuScene.ToString(), SceneManager.GetActiveScene().name);
        Assert.Equal("Play again", LorvaTor.Localization.LocalizationInterface.GetLocalizedText("UI_HUD/CARC_HUD_INGAME_DOUBLE_TURN"));
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }

    [Fact]
    public void EveryScreenOpensFromTheMainMenu()
    {
        foreach (EScreen tScreen in Enum.GetValues(typeof(EScreen)))
        {
            BootToMainMenu();
            BaseScreen tOpened = ScreenManager.Instance.AttachScreen(tScreen);
            Host.Run(3);

            Assert.True(tOpened != null && tOpened.Screen == tScreen, tScreen + " is not open");
            Assert.False(m_Error.ToString().Contains("[Exception]"), tScreen + ": " + m_Error);
        }
        Host.Reset();
        Assert.DoesNotContain("[Exception]", m_Error.ToString());
    }
}
