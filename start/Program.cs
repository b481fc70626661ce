using System;
using System.Reflection;
using allalor.igloo.managers;
using allalor.screenmanager;
using Allalor.Igloo.CheatManager;
using Allalor.Igloo.Components;
using LorvaTor.TutorialModule;
using NodeEditorFramework.IO;
using NodeEditorFramework.Standard;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The program's start: it does the engine's part. It registers the scenes' builders, loads the
/// boot scene (the managers it holds), or the debug scene named first on the command line, and
/// runs frames until the program quits, or for the number of frames given on the command line.
/// </summary>
public static class Program
{
    public const string BOOT_SCENE = "boot";
    // The developers' tile and meeple-slot viewer.
    public const string MEEPLE_SLOT_VIEWER_SCENE = "MeepleSlotViewer";
    // The runtime editor of the AI graphs, on a level's canvas.
    public const string AI_GRAPH_EDITOR_SCENE = "AIGraphEditor";
    public const string AI_GRAPH_EDITOR_CANVAS = "AICanvas/Level3_0";

    public static int Main(string[] args)
    {
        RegisterScenes();
        int aFrames;
        int tScene = args.Length > 0 && !int.TryParse(args[0], out aFrames) ? 1 : 0;
        SceneManager.LoadScene(tScene > 0 ? args[0] : BOOT_SCENE);
        if (args.Length > tScene && int.TryParse(args[tScene], out aFrames))
        {
            Host.Run(aFrames);
        }
        else
        {
            Host.RunUntil(() => false, int.MaxValue);
        }
        Debug.Log("Program: ended after " + Time.frameCount + " frames");
        return 0;
    }

    public static void RegisterScenes()
    {
        Host.RegisterScene(BOOT_SCENE, BuildBoot);
        Host.RegisterScene(EScene.MenuScene.ToString(), () => new GameObject("ScreenManager").AddComponent<ScreenManager>());
        Host.RegisterScene(EScene.GameScene.ToString(), () => new GameObject("GameInstance").AddComponent<GameInstance>());
        Host.RegisterScene(EScene.TutoScene.ToString(), () =>
        {
            new GameObject("GameInstance").AddComponent<GameInstance>();
            new GameObject("TutorialManager").AddComponent<TutorialManager>();
        });
        Host.RegisterScene(EScene.LHTutoScene.ToString(), () =>
        {
            new GameObject("GameInstance").AddComponent<GameInstance>();
            new GameObject("LHTutorialManager").AddComponent<LHTutorialManager>();
        });
        Host.RegisterScene(MEEPLE_SLOT_VIEWER_SCENE, BuildMeepleSlotViewer);
        Host.RegisterScene(AI_GRAPH_EDITOR_SCENE, () => new GameObject("RTNodeEditor").AddComponent<RTNodeEditor>().canvas = JSONImportExport.ImportData(Resources.Load<TextAsset>(AI_GRAPH_EDITOR_CANVAS).text));
    }

    /// <summary>The viewer's scene: the game manager, its camera, and the viewer with the tile maps the scene gives it.</summary>
    static void BuildMeepleSlotViewer()
    {
        BuildGameManager();
        new GameObject("CameraTarget").AddComponent<CameraTarget>();
        GameObject tViewer = new GameObject("MeepleSlotViewer");
        tViewer.SetActive(false);
        typeof(MeepleSlotViewer).GetField("m_TilesMaps", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tViewer.AddComponent<MeepleSlotViewer>(), MonoSingleton<TileManager>.Instance.CreateTileMaps());
        tViewer.SetActive(true);
    }

    /// <summary>The boot scene: the company splash, then the managers, the application manager first.</summary>
    static void BuildBoot()
    {
        new GameObject("CompanyScreen").AddComponent<CompanyScreen>();
        ApplicationManager tApplicationManager = new GameObject("ApplicationManager").AddComponent<ApplicationManager>();
        // The expansions with a tutorial, as the boot scene sets them on the application's configuration.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("TutorialConfiguration").text, tApplicationManager.Configuration.ExpansionTutorialConfig);
        new GameObject("IglooSaveGameManager").AddComponent<IglooSaveGameManager>();
        new GameObject("GenericEventManager").AddComponent<GenericEventManager>();
        new GameObject("ConnectionManager").AddComponent<ConnectionManager>();
        new GameObject("AsmodeeManager").AddComponent<AsmodeeManager>();
        new GameObject("AmplitudeManager").AddComponent<AmplitudeManager>();
        new GameObject("CarcaStoreDataManager").AddComponent<CarcaStoreDataManager>();
        new GameObject("BuildInfoManager").AddComponent<BuildInfoManager>();
        new GameObject("SoundManager").AddComponent<SoundManager>();
        new GameObject("GameSceneManager").AddComponent<GameSceneManager>();
        new GameObject("CheatManager").AddComponent<CheatManager>();
        new GameObject("UnitTestManager").AddComponent<UnitTestManager>();
        new GameObject("AchievementManager").AddComponent<AchievementManager>();
        BuildGameManager();
    }

    /// <summary>The game manager as the boot and the viewer's scenes hold it.</summary>
    static void BuildGameManager()
    {
        // The player colours the boot scene gives the game manager.
        GameManager tGameManager = new GameObject("GameManager").AddComponent<GameManager>();
        tGameManager.m_PlayerColor = new Color[] { new Color(0.8f, 0.1f, 0.1f), new Color(0.1f, 0.3f, 0.8f), new Color(0.1f, 0.6f, 0.2f), new Color(0.9f, 0.8f, 0.1f), new Color(0.1f, 0.1f, 0.1f), new Color(0.9f, 0.4f, 0.7f) };
        // The dragon's trail look per player colour.
        tGameManager.m_DragonHistoryFXData = new TileDragonHistoryFXData[] { new TileDragonHistoryFXData(), new TileDragonHistoryFXData(), new TileDragonHistoryFXData(), new TileDragonHistoryFXData(), new TileDragonHistoryFXData(), new TileDragonHistoryFXData() };
        // The online karma and rank thresholds.
        tGameManager.m_KarmaLevel = new System.Collections.Generic.List<int>() { 0, 20, 40, 60, 80 };
        tGameManager.m_RankLevel = new System.Collections.Generic.List<int>() { 0, 0, 1000, 1500, 2000 };
        // The meeple slot mark the game's pool copies: its mesh, and a material per meeple type.
        GameObject tMark = new GameObject("MeepleSlotMark");
        tMark.SetActive(false);
        tMark.transform.SetParent(tGameManager.PoolCreatorGame.transform);
        MeepleSlotObj tSlotObj = tMark.AddComponent<MeepleSlotObj>();
        MeshRenderer tMesh = tMark.AddComponent<MeshRenderer>();
        tSlotObj.m_Mesh = new MeshRenderer[] { tMesh };
        typeof(MeepleSlotObj).GetField("m_Materials", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tSlotObj, Array.ConvertAll(Enum.GetNames(typeof(EMeepleType)), n => new Material(tMesh.material)));
        tGameManager.PoolCreatorGame.m_Pools.Add(new PoolCreator.PoolEntry { m_Type = EPooledObject.EMeepleSlot, m_Prefab = tMark });
        // The chat row the menu pool copies.
        GameObject tChatRow = new GameObject("ChatEntry", typeof(ChatMessage));
        tChatRow.SetActive(false);
        tChatRow.transform.SetParent(tGameManager.PoolCreatorMenu.transform);
        tGameManager.PoolCreatorMenu.m_Pools.Add(new PoolCreator.PoolEntry { m_Type = EPooledObject.EChatEntry, m_Prefab = tChatRow });
    }
}
