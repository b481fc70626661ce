/*
 * Records bought expansions as a list of EGameVersion numbers: IsBuy checks membership, BuyItem
 * adds a version at most once, and the list is read and written by the binary list serializer.
 */
using System.Collections.Generic;
using System.IO;
using Allalor.Igloo.SaveGame.Serialization;

/// <summary>
/// The expansions bought, saved with the other blocks. Only a completed purchase adds one.
/// </summary>
public class IAPStoreData : ISerializable<IAPStoreData>
{
    public List<int> m_BoughtVersions = new List<int>();

    public int CurVersion => 0;

    public bool IsBuy(EGameVersion aVersion)
    {
        return m_BoughtVersions.Contains((int)aVersion);
    }

    /// <summary>
    /// None never counts as bought; any other item counts as bought when the version with the same
    /// number is in the list.
    /// </summary>
    public bool IsBuy(EStoreItem aItem)
    {
        return aItem != EStoreItem.None && IsBuy((EGameVersion)(int)aItem);
    }

    public void BuyItem(EGameVersion aVersion)
    {
        if (!IsBuy(aVersion))
        {
            m_BoughtVersions.Add((int)aVersion);
        }
    }

    public IAPStoreData ReadBinary(BinaryReader aBinReader, int aVersion)
    {
        SerializerListOfValue<List<int>, int>.Read(aBinReader, out m_BoughtVersions);
        // If the read gives null, an empty list takes its place, so IsBuy and BuyItem keep
        // working.
        if (m_BoughtVersions == null)
        {
            m_BoughtVersions = new List<int>();
        }
        return this;
    }

    public void WriteBinary(BinaryWriter aBinWriter)
    {
        SerializerListOfValue<List<int>, int>.Write(aBinWriter, m_BoughtVersions);
    }
}
