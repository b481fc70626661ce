/*
 * Describes a game table as a protobuf-net message: its settings, its players and optional game
 * data. Nine fields are required and written on every serialization even when false or zero, while
 * game_data and for_newbies are optional and omitted at their defaults.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"Table")]
	public class Table : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// The @ prefix lets the C# keyword serve as the property name, while the protobuf name
		/// stays private.
		/// </summary>
		private bool _private;
		[ProtoMember(2, IsRequired = true, Name = @"private", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool @private
		{
			get { return _private; }
			set { _private = value; }
		}

		/// <summary>
		/// No initializer, so name is null on a new Table until it is assigned.
		/// </summary>
		private string _name;
		[ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Getter-only list of Player messages under repeated tag 4; each player is a nested
		/// message with its own required fields, and merging appends rather than replaces.
		/// </summary>
		private readonly List<Player> _players = new List<Player>();
		[ProtoMember(4, Name = @"players", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Player> players
		{
			get { return _players; }
		}

		private int _max_score;
		[ProtoMember(5, IsRequired = true, Name = @"max_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int max_score
		{
			get { return _max_score; }
			set { _max_score = value; }
		}

		private bool _accept_players;
		[ProtoMember(6, IsRequired = true, Name = @"accept_players", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool accept_players
		{
			get { return _accept_players; }
			set { _accept_players = value; }
		}
		private bool _lurkable;
		[ProtoMember(7, IsRequired = true, Name = @"lurkable", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool lurkable
		{
			get { return _lurkable; }
			set { _lurkable = value; }
		}

		private bool _rated;
		[ProtoMember(8, IsRequired = true, Name = @"rated", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool rated
		{
			get { return _rated; }
			set { _rated = value; }
		}

		private int _max_players;
		[ProtoMember(9, IsRequired = true, Name = @"max_players", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int max_players
		{
			get { return _max_players; }
			set { _max_players = value; }
		}

		/// <summary>
		/// Plain varint like the other ints, so a negative value costs ten bytes on the wire.
		/// </summary>
		private int _min_karma;
		[ProtoMember(10, IsRequired = true, Name = @"min_karma", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int min_karma
		{
			get { return _min_karma; }
			set { _min_karma = value; }
		}


		/// <summary>
		/// Null writes nothing for tag 11; when set, its GameData may nest a chain of GameOutcome
		/// messages through last_match_outcome.
		/// </summary>
		private GameData _game_data = null;
		[ProtoMember(11, IsRequired = false, Name = @"game_data", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public GameData game_data
		{
			get { return _game_data; }
			set { _game_data = value; }
		}

		private bool _for_newbies = false;
		[ProtoMember(12, IsRequired = false, Name = @"for_newbies", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool for_newbies
		{
			get { return _for_newbies; }
			set { _for_newbies = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
