/*
 * Groups a game's id and variant, a rated flag, an update condition, per-player FinalScore entries
 * and forfeiter ids into one protobuf-net message. Both lists are getter-only, so deserializing
 * appends to them and callers fill them with Add.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
using System.ComponentModel;

namespace com.zenmerix
{
  [Serializable, ProtoContract(Name = @"GameRankingInfo")]
  public class GameRankingInfo : IExtensible
  {
    private string _game_id = "";
    [DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name = @"game_id", DataFormat = ProtoBuf.DataFormat.Default)]
    public string game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

	private string _variant = "";
    [ProtoMember(2, IsRequired = false, Name = @"variant", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string variant
    {
      get { return _variant; }
      set { _variant = value; }
    }

    private bool _rated = false;
    [ProtoMember(3, IsRequired = false, Name = @"rated", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(false)]
    public bool rated
    {
      get { return _rated; }
      set { _rated = value; }
    }

    /// <summary>
    /// Enum values travel as their numbers; each ProtoEnum Value must match the C# value so that 0
    /// and 1 mean the same on both sides.
    /// </summary>
    [ProtoContract(Name=@"RankingUpdateCondition")]
    public enum RankingUpdateCondition
    {
      
            [ProtoEnum(Name=@"NO_FORFEITER", Value=0)]
      NO_FORFEITER = 0,
            
            [ProtoEnum(Name=@"ALWAYS", Value=1)]
      ALWAYS = 1
    }

    /// <summary>
    /// NO_FORFEITER equals the DefaultValue, so it is never written and an absent tag 4 reads back
    /// as NO_FORFEITER; only ALWAYS appears on the wire, as varint 1.
    /// </summary>
    private GameRankingInfo.RankingUpdateCondition _condition = RankingUpdateCondition.NO_FORFEITER;
    [DefaultValue(RankingUpdateCondition.NO_FORFEITER)]
    [ProtoMember(4, IsRequired = false, Name = @"condition", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public GameRankingInfo.RankingUpdateCondition condition
    {
      get { return _condition; }
      set { _condition = value; }
    }

    private readonly List<FinalScore> _final_score = new List<FinalScore>();
    [ProtoMember(5, Name = @"final_score", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FinalScore> final_score
    {
      get { return _final_score; }
    }

    private readonly List<int> _forfeiter = new List<int>();
    [ProtoMember(6, Name = @"forfeiter", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public List<int> forfeiter
    {
      get { return _forfeiter; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
