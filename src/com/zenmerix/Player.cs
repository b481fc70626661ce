/*
 * Describes a player as a protobuf-net message, nested inside Client, Table and GameOutcome. Three
 * fields are required and always written: name, id and w_w_w_id. The rest are optional and skipped
 * when equal to their defaults, so a fresh Player serializes to little more than those three. No
 * member uses tag 6, and nested Avatar, Rank and AccessRights messages travel inside this one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"Player")]
	public class Player : IExtensible, IPlayer
	{
		/// <summary>
		/// Required and without an initializer, so a new Player has a null name until one is
		/// assigned.
		/// </summary>
		private string _name;
		[ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _id;
		[ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Score and karma are plain varints; a negative value costs ten bytes on the wire.
		/// </summary>
		private int _score = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		private bool _hot_swapped = false;
		[DefaultValue(false)]
		[ProtoMember(4, IsRequired = false, Name = @"hot_swapped", DataFormat = ProtoBuf.DataFormat.Default)]
			public bool hot_swapped
			{
				get
				{ return _hot_swapped; }
				set
				{ _hot_swapped = value; }
		}

		private int _karma = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name = @"karma", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int karma
		{
			get { return _karma; }
			set { _karma = value; }
		}

		/// <summary>
		/// The initializer and DefaultValue are both 0.0, so a rank_score of 0.0 is never written
		/// and reads back as 0.0 only because the initializer supplies it.
		/// </summary>
		private double _rank_score = default(double);
		[DefaultValue(default(double))]
		[ProtoMember(7, IsRequired = false, Name = @"rank_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public double rank_score
		{
			get { return _rank_score; }
			set { _rank_score = value; }
		}

		private bool _is_bot = false;
		[ProtoMember(8, IsRequired = false, Name = @"is_bot", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool is_bot
		{
			get { return _is_bot; }
			set { _is_bot = value; }
		}


		/// <summary>
		/// Required like name and id, so it is written even when 0.
		/// </summary>
		private int _w_w_w_id;
		[ProtoMember(9, IsRequired = true, Name = @"w_w_w_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int w_w_w_id
		{
			get { return _w_w_w_id; }
			set { _w_w_w_id = value; }
		}

		/// <summary>
		/// Initializer 0 and DefaultValue default(int) agree, so rank 0 is not written.
		/// </summary>
		private int _rank = 0;
		[ProtoMember(10, IsRequired = false, Name = @"rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private int _nb_games = default(int);

		[ProtoMember(11, IsRequired = false, Name = @"nb_games", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int nb_games
		{
			get { return _nb_games; }
			set { _nb_games = value; }
		}

		private bool _banned = false;
		[ProtoMember(12, IsRequired = false, Name = @"banned", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool banned
		{
			get { return _banned; }
			set { _banned = value; }
		}

		private bool _blocked = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(13, IsRequired = false, Name = @"blocked", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool blocked
		{
			get { return _blocked; }
			set { _blocked = value; }
		}

		/// <summary>
		/// A null avatar omits tag 14; a non-null one is written as a nested Avatar message,
		/// including its own extension data.
		/// </summary>
		private Avatar _avatar = null;

		[ProtoMember(14, IsRequired = false, Name = @"avatar", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue((Avatar)null)]
		public Avatar avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}

		private int _language = default(int);
		[ProtoMember(15, IsRequired = false, Name = @"language", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int language
		{
			get { return _language; }
			set { _language = value; }
		}

		private string _tz = "";
		[ProtoMember(16, IsRequired = false, Name = @"tz", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string tz
		{
			get { return _tz; }
			set { _tz = value; }
		}

		/// <summary>
		/// Getter-only: deserializing adds decoded Rank entries to this list, so merging into an
		/// existing Player appends to the entries already there.
		/// </summary>
		private readonly List<Rank> _ranks = new List<Rank>();
		[ProtoMember(17, Name = @"ranks", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Rank> ranks
		{
			get { return _ranks; }
		}

		/// <summary>
		/// Null by default; when set, tag 18 is written as a nested AccessRights message.
		/// </summary>
		private AccessRights _rights = null;
		[ProtoMember(18, IsRequired = false, Name=@"rights", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public AccessRights rights
		{
			get { return _rights; }
			set { _rights = value; }
		}

		private bool _resumable = false;
		[ProtoMember(19, IsRequired = false, Name=@"resumable", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool resumable
		{
			get { return _resumable; }
			set { _resumable = value; }
		}

		private bool _is_active = false;
		[ProtoMember(20, IsRequired = false, Name=@"is_active", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool is_active
		{
			get { return _is_active; }
			set { _is_active = value; }
		}

		/// <summary>
		/// Holds fields with tags this class does not declare, such as a tag 6 entry, so they
		/// survive a read and a later write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
