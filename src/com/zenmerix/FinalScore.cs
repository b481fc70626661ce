/*
 * Records one player's end-of-game result as a protobuf-net message, collected in
 * GameRankingInfo.final_score. Every field is optional and defaults to zero or false, so a record
 * with only player_id 7 and winner true writes just tags 1 and 3.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"FinalScore")]
	public class FinalScore : IExtensible
	{
		/// <summary>
		/// Each initializer matches its DefaultValue, which keeps unwritten fields correct after a
		/// read.
		/// </summary>
		private int _player_id = 0;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private int _game_rank = 0;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name = @"game_rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int game_rank
		{
			get { return _game_rank; }
			set { _game_rank = value; }
		}

		private bool _winner = false;
		[DefaultValue(false)]
		[ProtoMember(3, IsRequired = false, Name = @"winner", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool winner
		{
			get { return _winner; }
			set { _winner = value; }
		}

		/// <summary>
		/// FixedSize stores the float as four bytes; 0.0f matches the DefaultValue, so a zero score
		/// is not written and reads back as the initializer 0.0f.
		/// </summary>
		private float _game_score = 0.0f;
		[DefaultValue(0.0f)]
		[ProtoMember(4, IsRequired = false, Name = @"game_score", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float game_score
		{
			get { return _game_score; }
			set { _game_score = value; }
		}

		private int _nb_games = 0;
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name = @"nb_games", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int nb_games
		{
			get { return _nb_games; }
			set { _nb_games = value; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
