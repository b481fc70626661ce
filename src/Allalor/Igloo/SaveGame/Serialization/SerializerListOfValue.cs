/*
 * Writes a list as an Int32 count followed by each element through SerializerValue<T>, so it takes
 * the same element types. Reading a negative count gives a null list, which keeps null apart from
 * a list with no elements.
 */
using System.Collections.Generic;
using System.IO;

namespace Allalor.Igloo.SaveGame.Serialization
{
    /// <summary>
    /// Reads and writes a list of values: its count (-1 for a null list), then each value.
    /// </summary>
    public static class SerializerListOfValue<TList, T> where TList : List<T>, new()
    {
        public static void Read(BinaryReader aBinReader, out TList aList)
        {
            int aCount = aBinReader.ReadInt32();
            if (aCount < 0)
            {
                aList = null;
                return;
            }
            aList = new TList();
            // The stored count is used as it stands: elements are read one by one, and a stream
            // that ends early throws from the reader.
            for (int i = 0; i < aCount; i++)
            {
                T aValue;
                SerializerValue<T>.Read(aBinReader, out aValue);
                aList.Add(aValue);
            }
        }

        public static void Write(BinaryWriter aBinWriter, TList aList)
        {
            if (aList == null)
            {
                aBinWriter.Write(-1);
                return;
            }
            aBinWriter.Write(aList.Count);
            foreach (T aValue in aList)
            {
                SerializerValue<T>.Write(aBinWriter, aValue);
            }
        }
    }
}
