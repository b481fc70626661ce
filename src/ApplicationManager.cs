using System.Collections;
using allalor.igloo.managers;
using allalor.screenmanager;
using UnityEngine;

/// <summary>
/// Boots the application: the save data and settings load, the language is set, the game manager
/// starts, then the menu scene loads and shows the main menu.
/// </summary>
public class ApplicationManager : MonoSingleton<ApplicationManager>
{
    public static bool useDebugLog;

    public ApplicationConfiguration Configuration = new ApplicationConfiguration();

    /// <summary>True from the start of the program until the main menu is shown.</summary>
    public bool IsAppBoot { get; private set; }

    protected override void Awake()
    {
        IsAppBoot = true;
        base.Awake();
    }

    protected override void Init()
    {
        useDebugLog = Configuration.UseDebugLog;
        Debug.Log("ApplicationManager::Init boot started");
    }

    void Start()
    {
        StartCoroutine(Boot());
    }

    IEnumerator Boot()
    {
        IglooSaveGameManager aSaveManager = MonoSingleton<IglooSaveGameManager>.Instance;
        Debug.Log("ApplicationManager::Boot save data and settings loaded from " + aSaveManager.SaveFolder);

        LorvaTor.Localization.LocalizationInterface.Initialize(aSaveManager.DataSettings.m_Language);
        Debug.Log("ApplicationManager::Boot language " + aSaveManager.DataSettings.m_Language + " loaded");

        GameManager aGameManager = MonoSingleton<GameManager>.Instance;
        Debug.Log("ApplicationManager::Boot GameManager initialised");

        yield return StartCoroutine(MonoSingleton<GameSceneManager>.Instance.ChangeSceneWithoutTransitionAsync(EScene.MenuScene, null));
        Debug.Log("ApplicationManager::Boot " + EScene.MenuScene + " loaded");

        MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.MainMenuScreen);
        Debug.Log("ApplicationManager::Boot " + EScreen.MainMenuScreen + " attached");

        IsAppBoot = false;
        Debug.Log("ApplicationManager::Boot done");
    }
}
