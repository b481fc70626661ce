/*
 * Serializes a list of strings as save data: ReadBinary fills m_List from the reader, ignoring the
 * version, and returns itself, while WriteBinary writes the same list; CurVersion is fixed at 0.
 */
using System.Collections.Generic;
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

public class SaveGameFileData : ISerializable<SaveGameFileData> 
{
    public List<string> m_List;

    public SaveGameFileData() { }

    public int CurVersion { get { return 0;} }

    public SaveGameFileData ReadBinary(BinaryReader aBinReader, int aVersion)
    {
		SerializerListOfValue<List<string>,string>.Read(aBinReader, out m_List);
        return this;
    }
		
    public void WriteBinary(BinaryWriter aBinWriter)
    {
		SerializerListOfValue<List<string>,string>.Write(aBinWriter, m_List);
    }
}
