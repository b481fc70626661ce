/*
 * Defines the protobuf-net message contracts for turn-based games: turn hand-offs and commits,
 * data and chat fan-out, chat history, timeouts, errors and presence updates. Each class holds
 * members tagged with ProtoMember numbers, and the serializer matches fields by those numbers, not
 * by property names, so the numbers decide wire compatibility. Optional scalars carry a
 * DefaultValue equal to their backing field's initializer. A value equal to that default is left
 * off the wire, and an absent field reads back as the same initializer. Repeated members are
 * get-only lists created up front, which the serializer fills by adding items, and every class
 * keeps an extension object so fields unknown to its contract survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using com.zenmerix.game.push;

namespace com.zenmerix.async
{
	/// <summary>
	/// Holds a game's state bytes, its players, the ids of players to act next, a turn index, push
	/// context, clock and per-player pregame data. The class has no logic of its own, so nothing
	/// here checks next_player_ids against the ids in players.
	/// </summary>
	[ProtoContract(Name=@"ActionRequiredRequest")]
	[Serializable]
	public class ActionRequiredRequest : IExtensible
	{
		/// <summary>
		/// TwosComplement is a plain varint: an id of 300 takes two bytes, and an id of 0 is never
		/// written because it equals the DefaultValue.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long game_id
		{
            // Both branches of the conditional yield the field's own value, so the getter returns
            // _game_id unchanged; the same pattern repeats in the scalar getters below.
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		/// <summary>
		/// The bytes pass through untouched; null is the default and is not written, so a message
		/// without tag 2 decodes with state left null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public byte[] state
		{
            get { return _state == default(byte[]) ? null : _state; }
			set { _state = value; }
		}
		private byte[] _state = default(byte[]);

		/// <summary>
		/// Readonly and get-only: deserialization adds to this existing list, so callers fill it
		/// with Add and never replace it.
		/// </summary>
		private readonly List<Player> _players = new List<Player>();
		[ProtoMember(3, Name=@"players", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Player> players
		{
			get { return _players; }
		}

		private readonly List<int> _next_player_ids = new List<int>();
		/// <summary>
		/// Not packed, so each id goes out as its own tagged varint; a negative id such as -1 costs
		/// ten bytes because TwosComplement sign-extends ints to 64 bits.
		/// </summary>
		[ProtoMember(4, Name=@"next_player_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> next_player_ids
		{
			get { return _next_player_ids; }
		}

		/// <summary>
		/// Obsolete but still a ProtoMember, so tag 5 is still read and written; code that touches
		/// it gets a compiler warning, and tags 5 and 6 stay taken in this message.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"turn_timeout", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
        [Obsolete]
        public int turn_timeout
		{
            get { return _turn_timeout == default(int) ? (int)0 : _turn_timeout; }
			set { _turn_timeout = value; }
		}
		private int _turn_timeout = default(int);

		[ProtoMember(6, IsRequired = false, Name=@"start_turn_time", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
        [Obsolete]
        public long start_turn_time
		{
            get { return _start_turn_time == default(long) ? 0 : _start_turn_time; }
			set { _start_turn_time = value; }
		}
		private long _start_turn_time = default(long);

		/// <summary>
		/// Turn 0 equals the default and is omitted, so a receiver cannot tell turn 0 from a sender
		/// that never set it.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"turn_index", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int turn_index
		{
            get { return _turn_index == default(int) ? (int)0 : _turn_index; }
			set { _turn_index = value; }
		}
		private int _turn_index = default(int);

		[ProtoMember(8, IsRequired = false, Name=@"invited_by", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int invited_by
		{
            get { return _invited_by == default(int) ? (int)0 : _invited_by; }
			set { _invited_by = value; }
		}
		private int _invited_by = default(int);

		/// <summary>
		/// Reference-typed members such as context and player_clock stay null until assigned, and a
		/// null one is skipped on write.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"context", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public PushContext context
		{
            get { return _context == default(PushContext) ? null : _context; }
			set { _context = value; }
		}
		private PushContext _context = default(PushContext);

		[ProtoMember(10, IsRequired = false, Name=@"different_player", DataFormat = DataFormat.Default), DefaultValue(false)]
		public bool different_player
		{
            get { return _different_player == default(bool) ? false : _different_player; }
			set { _different_player = value; }
		}
		private bool _different_player = default(bool);

		[ProtoMember(11, IsRequired = false, Name=@"player_clock", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public GameClock player_clock
		{
            get { return _player_clock == default(GameClock) ? null : _player_clock; }
			set { _player_clock = value; }
		}
		private GameClock _player_clock = default(GameClock);

		private readonly List<PlayerPregameData> _user_data = new List<PlayerPregameData>();
		[ProtoMember(12, Name=@"user_data", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<PlayerPregameData> user_data
		{
			get { return _user_data; }
		}

		/// <summary>
		/// Holds wire fields that match no ProtoMember here; GetExtensionObject creates it only
		/// when createIfMissing is true, and the serializer writes those fields back out unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a game id and player id with next_state and next_summary_data byte blobs and the list
	/// of next player ids. Every member is optional on the wire, so an empty message decodes to
	/// zeros, nulls and an empty list.
	/// </summary>
	[ProtoContract(Name=@"CommitActionRequest")]
	[Serializable]
	public class CommitActionRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int player_id
		{
            get { return _player_id == default(int) ? (int)0 : _player_id; }
			set { _player_id = value; }
		}
		private int _player_id = default(int);

		[ProtoMember(3, IsRequired = false, Name=@"next_state", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public byte[] next_state
		{
            get { return _next_state == default(byte[]) ? null : _next_state; }
			set { _next_state = value; }
		}
		private byte[] _next_state = default(byte[]);

		private readonly List<int> _next_player_ids = new List<int>();
		[ProtoMember(4, Name=@"next_player_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> next_player_ids
		{
			get { return _next_player_ids; }
		}

		[ProtoMember(5, IsRequired = false, Name=@"next_summary_data", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] next_summary_data
		{
			get { return _next_summary_data == default(byte[]) ? null : _next_summary_data; }
			set { _next_summary_data = value; }
		}
		private byte[] _next_summary_data = default(byte[]);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only a game id and a turn index; with both left at 0 the serialized message is zero
	/// bytes long, since neither member differs from its default.
	/// </summary>
	[ProtoContract(Name=@"ActionCommitedRequest")]
	[Serializable]
	public class ActionCommitedRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"turn_index", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int turn_index
		{
            get { return _turn_index == default(int) ? (int)0 : _turn_index; }
			set { _turn_index = value; }
		}
		private int _turn_index = default(int);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Shares tags 1, 2, 4 and 5 and their types with ClientDataRequest and differs only at tag 3:
	/// a repeated int list here, a nested Player there. Keep the numbering aligned when editing
	/// either contract.
	/// </summary>
	[ProtoContract(Name=@"MulticastDataRequest")]
	[Serializable]
	public class MulticastDataRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] data
		{
            get { return _data == default(byte[]) ? null : _data; }
			set { _data = value; }
		}
		private byte[] _data = default(byte[]);

		/// <summary>
		/// An empty list writes nothing, so the receiver gets the same bytes as if recipients had
		/// never been set.
		/// </summary>
		private readonly List<int> _recipient_ids = new List<int>();
		[ProtoMember(3, Name=@"recipient_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> recipient_ids
		{
			get { return _recipient_ids; }
		}

		/// <summary>
		/// False equals the default and is not written; only true adds a field to the message.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"present_players_only", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool present_players_only
		{
			get { return _present_players_only == default(bool) ? false : _present_players_only; }
			set { _present_players_only = value; }
		}
		private bool _present_players_only = default(bool);

		[ProtoMember(5, IsRequired = false, Name=@"notification", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public NotificationData notification
		{
            get { return _notification == default(NotificationData) ? null : _notification; }
			set { _notification = value; }
		}
		private NotificationData _notification = default(NotificationData);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"ClientDataRequest")]
	[Serializable]
	public class ClientDataRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] data
		{
            get { return _data == default(byte[]) ? null : _data; }
			set { _data = value; }
		}
		private byte[] _data = default(byte[]);

		/// <summary>
		/// A nested Player is written as a length-delimited submessage and skipped entirely when
		/// null.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public Player sender
		{
            get { return _sender == default(Player) ? null : _sender; }
			set { _sender = value; }
		}
		private Player _sender = default(Player);

		[ProtoMember(4, IsRequired = false, Name=@"present_players_only", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool present_players_only
		{
			get { return _present_players_only == default(bool) ? false : _present_players_only; }
			set { _present_players_only = value; }
		}
		private bool _present_players_only = default(bool);

		[ProtoMember(5, IsRequired = false, Name=@"notification", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public NotificationData notification
		{
            get { return _notification == default(NotificationData) ? null : _notification; }
			set { _notification = value; }
		}
		private NotificationData _notification = default(NotificationData);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"MulticastChatRequest")]
	[Serializable]
	public class MulticastChatRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
			get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		/// <summary>
		/// The initializer and DefaultValue are both the empty string, so empty text is omitted and
		/// a message without tag 2 decodes to "" rather than null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string text
		{
			// Unlike the scalar getters, this returns the field directly; assigning null stores
			// null, and a null string is skipped on write.
			get { return _text; }
			set { _text = value; }
		}
		private string _text = "";

		private readonly List<int> _recipient_ids = new List<int>();
		[ProtoMember(3, Name=@"recipient_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> recipient_ids
		{
			get { return _recipient_ids; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"ClientChatRequest")]
	[Serializable]
	public class ClientChatRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
			get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		private string _text = "";

		[ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Player sender
		{
			get { return _sender == default(Player) ? null : _sender; }
			set { _sender = value; }
		}
		private Player _sender = default(Player);

		/// <summary>
		/// A plain flag carried alongside the text; nothing in this class inspects text to set it.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"profanity", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool profanity
		{
			get { return _profanity == default(bool) ? false : _profanity; }
			set { _profanity = value; }
		}
		private bool _profanity = default(bool);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags jump from 2 to 4, so tag 3 is unused in this contract; a tag-3 field arriving here
	/// lands in the extension object rather than in any property.
	/// </summary>
	[ProtoContract(Name=@"ClientChatBlockedRequest")]
	[Serializable]
	public class ClientChatBlockedRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
			get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		private string _text = "";

		[ProtoMember(4, IsRequired = false, Name=@"sender", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Player sender
		{
			get { return _sender == default(Player) ? null : _sender; }
			set { _sender = value; }
		}
		private Player _sender = default(Player);

		/// <summary>
		/// muted and blocked are independent flags; nothing here stops both being true at once.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"muted", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool muted
		{
			get { return _muted == default(bool) ? false : _muted; }
			set { _muted = value; }
		}
		private bool _muted = default(bool);

		[ProtoMember(6, IsRequired = false, Name=@"blocked", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool blocked
		{
			get { return _blocked == default(bool) ? false : _blocked; }
			set { _blocked = value; }
		}
		private bool _blocked = default(bool);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Names only a game; ClientChatHistoryRequest below pairs a game id with a list of
	/// ChatHistoryEntry items.
	/// </summary>
	[ProtoContract(Name=@"GetChatHistoryRequest")]
	[Serializable]
	public class GetChatHistoryRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"ChatHistoryEntry")]
	[Serializable]
	public class ChatHistoryEntry : IExtensible
	{
		/// <summary>
		/// from is a free string kept apart from player_id, and this class does not tie the two
		/// together.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"from", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string from
		{
            get { return _from; }
			set { _from = value; }
		}
		private string _from = "";

		[ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string text
		{
            get { return _text; }
			set { _text = value; }
		}
		private string _text = "";

		[ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int player_id
		{
            get { return _player_id == default(int) ? 0 : _player_id; }
			set { _player_id = value; }
		}
		private int _player_id = default(int);

		/// <summary>
		/// A bare long whose unit is set by whoever fills it; 0 is the default and is omitted on
		/// write.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long timestamp
		{
			get { return _timestamp == default(long) ? 0 : _timestamp; }
			set { _timestamp = value; }
		}
		private long _timestamp = default(long);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"ClientChatHistoryRequest")]
	[Serializable]
	public class ClientChatHistoryRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long)0)]
		public long game_id
		{
			get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

        /// <summary>
        /// Decoded entries are appended in the order they appear on the wire, so the list keeps the
        /// sender's order.
        /// </summary>
        private readonly List<ChatHistoryEntry> _entry = new List<ChatHistoryEntry>();
		[ProtoMember(2, Name=@"entry", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<ChatHistoryEntry> entry
		{
			get { return _entry; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines an offender id, a PlayerStatus reason, state bytes, players, next ids, a turn
	/// index, push context and a GameStatus. Its two enum members default to named values, not to
	/// 0.
	/// </summary>
	[ProtoContract(Name=@"PlayerTimeoutRequest")]
	[Serializable]
	public class PlayerTimeoutRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		[ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] state
		{
            get { return _state == default(byte[]) ? null : _state; }
			set { _state = value; }
		}
		private byte[] _state = default(byte[]);

		[ProtoMember(3, IsRequired = false, Name=@"offender_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int offender_id
		{
            get { return _offender_id == default(int) ? (int)0 : _offender_id; }
			set { _offender_id = value; }
		}
		private int _offender_id = default(int);

		private readonly List<Player> _players = new List<Player>();
		[ProtoMember(4, Name=@"players", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Player> players
		{
			get { return _players; }
		}

		private readonly List<int> _next_player_ids = new List<int>();
		[ProtoMember(5, Name=@"next_player_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> next_player_ids
		{
			get { return _next_player_ids; }
		}

		/// <summary>
		/// Each ProtoEnum Value matches its C# value, and those numbers are what travel on the
		/// wire, so renumbering a member breaks decoding of messages already written. The values
		/// start at 1 with no zero member, so default(PlayerStatus) names no member; the explicit
		/// TIMEOUT initializer below keeps a new instance on a named value.
		/// </summary>
		[ProtoContract(Name=@"PlayerStatus")]
        public enum PlayerStatus
		{
			[ProtoEnum(Name=@"TIMEOUT", Value=(int)1)]
			TIMEOUT = 1,
			[ProtoEnum(Name=@"FORFEIT", Value=(int)2)]
			FORFEIT = 2,
			[ProtoEnum(Name=@"LEFT", Value=(int)3)]
			LEFT = 3,
            [ProtoEnum(Name = @"ROBOT", Value = (int)4)]
            ROBOT = 4,
		}

		/// <summary>
		/// The initializer and DefaultValue are both TIMEOUT, so a TIMEOUT status is never written
		/// and a message without tag 6 decodes as TIMEOUT. Changing one without the other would
		/// turn a missing field into a different reason.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement), DefaultValue(PlayerStatus.TIMEOUT)]
		public PlayerStatus status
		{
			get { return _status; }
			set { _status = value; }
		}
		private PlayerStatus _status = PlayerStatus.TIMEOUT;

		[ProtoMember(7, IsRequired = false, Name=@"turn_index", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int turn_index
		{
			get { return _turn_index == default(int) ? 0 : _turn_index; }
			set { _turn_index = value; }
		}
		private int _turn_index = default(int);

		[ProtoMember(8, IsRequired = false, Name=@"context", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public PushContext context
		{
            get { return _context == default(PushContext) ? null : _context; }
			set { _context = value; }
		}
		private PushContext _context = default(PushContext);

		/// <summary>
		/// Same pairing as status: IN_PROGRESS is both initializer and DefaultValue, so it is
		/// omitted on write and restored on read.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"game_status", DataFormat = DataFormat.TwosComplement), DefaultValue(GameStatus.IN_PROGRESS)]
		public GameStatus game_status
		{
			get { return _game_status; }
			set { _game_status = value; }
		}
		private GameStatus _game_status = GameStatus.IN_PROGRESS;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"ErrorRequest")]
	[Serializable]
	public class ErrorRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long game_id
		{
			get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		/// <summary>
		/// NOT_YOUR_TURN is both initializer and DefaultValue, so that code is omitted on the wire
		/// and any decoded message lacking tag 2 reads as NOT_YOUR_TURN.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = DataFormat.TwosComplement), DefaultValue(ErrorCode.NOT_YOUR_TURN)]
		public ErrorCode code
		{
            get { return _code; }
			set { _code = value; }
		}
		private ErrorCode _code = ErrorCode.NOT_YOUR_TURN;

		/// <summary>
		/// The empty-string default means an empty msg adds no bytes; any other text is written
		/// length-prefixed.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"msg", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string msg
		{
            get { return _msg; }
			set { _msg = value; }
		}
		private string _msg = "";

		[ProtoMember(4, IsRequired = false, Name=@"turn_index", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int turn_index
		{
			get { return _turn_index == default(int) ? 0 : _turn_index; }
			set { _turn_index = value; }
		}
		private int _turn_index = default(int);

		/// <summary>
		/// A player id of 0 is omitted, so it decodes the same as an unset id.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int player_id
		{
            get { return _player_id == default(int) ? (int)0 : _player_id; }
			set { _player_id = value; }
		}
		private int _player_id = default(int);

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[ProtoContract(Name=@"PlayerPresenceUpdateRequest")]
	[Serializable]
	public class PlayerPresenceUpdateRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0)]
		public long game_id
		{
            get { return _game_id == default(long) ? 0 : _game_id; }
			set { _game_id = value; }
		}
		private long _game_id = default(long);

		/// <summary>
		/// present, absent and in_game are three independent id lists; nothing here keeps them
		/// disjoint, so one id may appear in several lists and any list may hold duplicates.
		/// </summary>
		private readonly List<int> _present = new List<int>();
		[ProtoMember(2, Name=@"present", DataFormat = DataFormat.TwosComplement)]
		public List<int> present
		{
			get { return _present; }
		}

		private readonly List<int> _absent = new List<int>();
		[ProtoMember(3, Name=@"absent", DataFormat = DataFormat.TwosComplement)]
		public List<int> absent
		{
			get { return _absent; }
		}

		private readonly List<int> _in_game = new List<int>();
		[ProtoMember(4, Name=@"in_game", DataFormat = DataFormat.TwosComplement)]
		public List<int> in_game
		{
			get { return _in_game; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
