using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

/// <summary>
/// The player's settings: language index and whether the full in-game animations play.
/// </summary>
public class SettingsData : ISerializable<SettingsData>
{
    public int m_Language;
    public bool m_FullInGameAnim = true;

    public int CurVersion => 0;

    public SettingsData ReadBinary(BinaryReader aBinReader, int aVersion)
    {
        SerializerValue<int>.Read(aBinReader, out m_Language);
        SerializerValue<bool>.Read(aBinReader, out m_FullInGameAnim);
        return this;
    }

    public void WriteBinary(BinaryWriter aBinWriter)
    {
        SerializerValue<int>.Write(aBinWriter, m_Language);
        SerializerValue<bool>.Write(aBinWriter, m_FullInGameAnim);
    }
}
