/*
 * Records one player's rating change as a protobuf-net message, gathered in RankingUpdate.update.
 * Only player_id is required. The old and new rank scores and game counts are optional pairs, so a
 * value of zero on either side is not written and reads back as zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"PlayerRankingUpdate")]
	public class PlayerRankingUpdate : IExtensible
	{
		private int _player_id;
		[ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		/// <summary>
		/// Initializer 0 is the same value as the DefaultValue 0.0f, so a zero delta is omitted; a
		/// delta of -12.5f is written as four fixed bytes under tag 2.
		/// </summary>
		private float _delta = 0;
		[DefaultValue(0.0f)]
		[ProtoMember(2, IsRequired = false, Name = @"delta", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float delta
		{
			get { return _delta; }
			set { _delta = value; }
		}

		private double _old_rank_score = 0;
		[DefaultValue(0.0)]
		[ProtoMember(3, IsRequired = false, Name = @"old_rank_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public double old_rank_score
		{
			get { return _old_rank_score; }
			set { _old_rank_score = value; }
		}

		private double _new_rank_score = 0;
		[DefaultValue(0.0)]
		[ProtoMember(4, IsRequired = false, Name = @"new_rank_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public double new_rank_score
		{
			get { return _new_rank_score; }
			set { _new_rank_score = value; }
		}

		private string _variant = "";
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name = @"variant", DataFormat = ProtoBuf.DataFormat.Default)]
		public string variant
		{
			get { return _variant; }
			set { _variant = value; }
		}

		/// <summary>
		/// With old_nb_games 4 and new_nb_games 5 both tags are written; with 0 and 1 only tag 7
		/// appears, and old_nb_games reads back as 0 from its initializer.
		/// </summary>
		private int _old_nb_games = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name = @"old_nb_games", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int old_nb_games
		{
			get { return _old_nb_games; }
			set { _old_nb_games = value; }
		}

		private int _new_nb_games = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name = @"new_nb_games", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int new_nb_games
		{
			get { return _new_nb_games; }
			set { _new_nb_games = value; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
