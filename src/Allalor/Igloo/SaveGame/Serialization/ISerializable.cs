using System.IO;

namespace Allalor.Igloo.SaveGame.Serialization
{
    /// <summary>
    /// A save block: written in its current layout, read back in the layout of the version stored
    /// beside it.
    /// </summary>
    public interface ISerializable<T>
    {
        int CurVersion { get; }

        T ReadBinary(BinaryReader aBinReader, int aVersion);

        void WriteBinary(BinaryWriter aBinWriter);
    }
}
