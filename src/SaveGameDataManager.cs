/// <summary>
/// Describes the local save games that IglooSaveGameManager lists.
/// </summary>
public class SaveGameDataManager
{
    public class StorageFile
    {
        public string FileName;
    }

    public struct SaveGameStruct
    {
        public StorageFile m_StorageFile;
    }
}
