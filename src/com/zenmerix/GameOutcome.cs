/*
 * Describes a game's result as a protobuf-net message: the players, a list of winner ints, an
 * optional ranking update and, recursively, an earlier match outcome. Tag numbers, not declaration
 * order, identify fields, so the lists declared first still use tags 3 and 4.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
using System.ComponentModel;

namespace com.zenmerix
{
   [Serializable, ProtoContract(Name = @"GameOutcome")]
  public class GameOutcome : IExtensible
  {
    private readonly List<Player> _player = new List<Player>();
    [ProtoMember(3, Name=@"player", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<Player> player { get { return _player; } }

    /// <summary>
    /// Each entry is written as its own tag-4 field because packing is not requested; an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<int> _winner = new List<int>();

    [ProtoMember(4, Name = @"winner", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public List<int> winner
    {
      get { return _winner; }
    }

    private RankingUpdate _ranking_update = null;
    [ProtoMember(1, IsRequired = false, Name = @"ranking_update", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public RankingUpdate ranking_update
    {
      get { return _ranking_update; }
      set { _ranking_update = value; }
    }

    private GameOutcome _last_match_outcome = null;
    [ProtoMember(2, IsRequired = false, Name = @"last_match_outcome", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public GameOutcome last_match_outcome
    {
      get { return _last_match_outcome; }
      set { _last_match_outcome = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
