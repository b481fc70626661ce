/*
 * Collects PlayerRankingUpdate entries under repeated tag 1; the list has no setter, so callers
 * add to it and merging appends further entries.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace com.zenmerix
{
  [Serializable, ProtoContract(Name = @"RankingUpdate")]
  public class RankingUpdate : IExtensible
  {
    private readonly List<PlayerRankingUpdate> _update = new List<PlayerRankingUpdate>();
    [ProtoMember(1, Name=@"update", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<PlayerRankingUpdate> update { get { return _update; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
