using System;
using System.Collections.Generic;
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the player's data (settings, game prefs, profile, achievements, purchases) and the local
/// save games as files in the save folder. Each block file holds the block's version, then the
/// block. A first run finds no file and starts from empty data.
/// </summary>
public class IglooSaveGameManager : MonoSingleton<IglooSaveGameManager>
{
    /// <summary>The environment variable that points the save folder elsewhere.</summary>
    public const string SAVE_FOLDER_VARIABLE = "IGLOO_SAVE_FOLDER";
    const string SAVEGAME_EXTENSION = ".sav";

    /// <summary>Set before the manager starts to use another save folder.</summary>
    public static string SaveFolderSetting;

    public string SaveFolder { get; private set; }

    public SettingsData DataSettings { get; private set; }
    public GamePrefsData DataGamePrefs { get; private set; }
    public ProfileData DataProfile { get; private set; }
    public AchievementsData DataAchievements { get; private set; }
    public IAPStoreData DataIAPStore { get; private set; }

    /// <summary>File name of the local game being played, null when none.</summary>
    public string CurrentSaveGame { get; set; }
    public Dictionary<string, SaveGameDataManager.SaveGameStruct> SaveGameList { get; private set; }

    string SaveGameFolder
    {
        get { return Path.Combine(SaveFolder, GameManager.SAVEGAME_PATH); }
    }

    protected override void Init()
    {
        SaveFolder = SaveFolderSetting;
        if (string.IsNullOrEmpty(SaveFolder))
        {
            SaveFolder = Environment.GetEnvironmentVariable(SAVE_FOLDER_VARIABLE);
        }
        if (string.IsNullOrEmpty(SaveFolder))
        {
            SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Igloo");
        }
        Directory.CreateDirectory(SaveGameFolder);

        DataSettings = Load<SettingsData>("Settings");
        DataGamePrefs = Load<GamePrefsData>("GamePrefs");
        if (DataGamePrefs.m_ExpansionsSelected == null)
        {
            DataGamePrefs.m_ExpansionsSelected = new List<int>();
        }
        if (DataGamePrefs.m_AILevel == null)
        {
            DataGamePrefs.m_AILevel = new List<int>();
        }
        DataProfile = Load<ProfileData>("Profile");
        DataAchievements = Load<AchievementsData>("Achievements");
        DataIAPStore = Load<IAPStoreData>("IAPStore");

        SaveGameList = new Dictionary<string, SaveGameDataManager.SaveGameStruct>();
        foreach (string aFile in Directory.GetFiles(SaveGameFolder, "*" + SAVEGAME_EXTENSION))
        {
            AddToSaveGameList(Path.GetFileNameWithoutExtension(aFile));
        }
        Debug.Log("IglooSaveGameManager::Init data loaded from " + SaveFolder + ", " + SaveGameList.Count + " save game(s)");
    }

    T Load<T>(string aName) where T : ISerializable<T>, new()
    {
        T aData = new T();
        string aPath = Path.Combine(SaveFolder, aName + ".bin");
        if (File.Exists(aPath))
        {
            using (BinaryReader aReader = new BinaryReader(File.OpenRead(aPath)))
            {
                int aVersion = aReader.ReadInt32();
                aData = aData.ReadBinary(aReader, aVersion);
            }
        }
        return aData;
    }

    void Save<T>(string aName, T aData) where T : ISerializable<T>
    {
        using (BinaryWriter aWriter = new BinaryWriter(File.Create(Path.Combine(SaveFolder, aName + ".bin"))))
        {
            aWriter.Write(aData.CurVersion);
            aData.WriteBinary(aWriter);
        }
    }

    void AddToSaveGameList(string aFileName)
    {
        SaveGameList[aFileName] = new SaveGameDataManager.SaveGameStruct() { m_StorageFile = new SaveGameDataManager.StorageFile() { FileName = aFileName } };
    }

    #region Save games
    /// <summary>
    /// Names a new save game after the player count and the prefix and makes it the current one.
    /// </summary>
    public void CreateSaveGame(int aPlayerCount, string aPrefix)
    {
        CurrentSaveGame = aPrefix + "_" + aPlayerCount + "P_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
    }

    /// <summary>
    /// Writes the game data into the named save game. aResetPath lists the save anew.
    /// </summary>
    public void SaveGame(string aFileName, string aData, bool aResetPath)
    {
        SaveGameFileData aFile = new SaveGameFileData() { m_List = new List<string>() { aData } };
        using (BinaryWriter aWriter = new BinaryWriter(File.Create(Path.Combine(SaveGameFolder, aFileName + SAVEGAME_EXTENSION))))
        {
            aWriter.Write(aFile.CurVersion);
            aFile.WriteBinary(aWriter);
        }
        if (aResetPath || !SaveGameList.ContainsKey(aFileName))
        {
            AddToSaveGameList(aFileName);
        }
    }

    /// <summary>
    /// The game data written into the named save game.
    /// </summary>
    public string LoadSaveGame(string aFileName)
    {
        using (BinaryReader aReader = new BinaryReader(File.OpenRead(Path.Combine(SaveGameFolder, aFileName + SAVEGAME_EXTENSION))))
        {
            int aVersion = aReader.ReadInt32();
            return new SaveGameFileData().ReadBinary(aReader, aVersion).m_List[0];
        }
    }
    #endregion

    #region Blocks
    public void SaveSettings()
    {
        Save("Settings", DataSettings);
    }

    public void SaveGamePrefs()
    {
        Save("GamePrefs", DataGamePrefs);
    }

    public void SaveGameExpansionPrefs(List<int> aExpansions)
    {
        DataGamePrefs.m_ExpansionsSelected = aExpansions;
        SaveGamePrefs();
    }

    public void SaveGameOptionPrefs(bool aDeadTile, bool aFields, bool aTileList)
    {
        DataGamePrefs.m_DeadTileActivated = aDeadTile;
        DataGamePrefs.m_FieldsActivated = aFields;
        DataGamePrefs.m_RemainingTileListActivated = aTileList;
        SaveGamePrefs();
    }

    public void SaveOnlineGameOptionPrefs(bool aAutoPlay, int aDurationSeconds, int aKarmaLevel, int aRankLevel)
    {
        DataGamePrefs.m_OnlineAutoPlayActivated = aAutoPlay;
        DataGamePrefs.m_OnlineGameDuration = aDurationSeconds;
        DataGamePrefs.m_OnlineKarmaLevel = aKarmaLevel;
        DataGamePrefs.m_OnlineRankLevel = aRankLevel;
        SaveGamePrefs();
    }

    public void SaveAchievement()
    {
        Save("Achievements", DataAchievements);
    }

    /// <summary>
    /// Sends the achievements block (its version, then the block) to the cloud save of the online
    /// account; without a signed-in player there is none.
    /// </summary>
    public void SaveAchievementCloudData()
    {
        if (MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer == null)
        {
            return;
        }
        MemoryStream aStream = new MemoryStream();
        using (BinaryWriter aWriter = new BinaryWriter(aStream))
        {
            aWriter.Write(DataAchievements.CurVersion);
            DataAchievements.WriteBinary(aWriter);
        }
        Cloud.CloudSave.Save(MonoSingleton<AsmodeeManager>.Instance.DowManager.Persistence.ConnectedPlayer.w_w_w_id, "Achievements", aStream.ToArray());
    }

    public void ResetAchievementData()
    {
        DataAchievements = new AchievementsData();
    }

    public void SaveIAPStore()
    {
        Save("IAPStore", DataIAPStore);
    }

    public void SaveProfile()
    {
        Save("Profile", DataProfile);
    }

    public void AddProfileTotalRoads()
    {
        DataProfile.m_TotalRoads++;
        SaveProfile();
    }

    public void AddProfileTotalCastles()
    {
        DataProfile.m_TotalCastles++;
        SaveProfile();
    }

    public void AddProfileAbbeys()
    {
        DataProfile.m_TotalAbbeys++;
        SaveProfile();
    }
    #endregion
}
