/// <summary>
/// Describes the local save games that IglooSaveGameManager lists.
/// </summary>
public class SaveGameDataManager
{
    public class StorageFile
    {
        public string FileName;
    }

    public class SaveGameStruct
    {
        public StorageFile m_StorageFile;
    }
}
