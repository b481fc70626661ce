/*
 * Declares plain data classes that protobuf-net reads and writes as protocol buffers messages:
 * each property is tied to a numbered field, and the attributes set its wire format. The classes
 * hold no logic beyond get and set. Each optional scalar pairs a field initializer with a matching
 * DefaultValue attribute, so the serializer can skip a value equal to its default and a reader
 * that finds no such field keeps the same value. Repeated fields are get-only lists that the
 * serializer fills in place. Each class keeps an extension object, so fields with numbers it does
 * not declare are kept through a read and a later write.
 */
using System;
using System.Collections.Generic;

namespace com.zenmerix.async {
	/// <summary>
	/// The contract Name is the message name used in schema output; the binary encoding uses only
	/// the field numbers 1 to 8 below. A property can therefore be renamed freely, but renumbering
	/// a field breaks compatibility with peers that use the old numbers.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TableRequest")]
	public class TableRequest : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// protobuf-net creates the object through this parameterless constructor before it reads any
	  /// field, so the field initializers below have already run and supply the value of any field
	  /// missing from the input.
	  /// </summary>
	  public TableRequest() {
	  }
	  
	  /// <summary>
	  /// The field has no initializer, so a new request starts as CREATE, the enum's zero value.
	  /// Because it is marked required, it is written on every serialize, even when it is CREATE.
	  /// </summary>
	  private TableRequest.Type _type;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public TableRequest.Type type
	  {
		get {return _type;}
		set {_type = value;}
	  }
	  /// <summary>
	  /// The initializer and the DefaultValue are both "", so an empty id is not written, and a
	  /// reader that finds no field 2 keeps "". Change the two together: if they differed, a value
	  /// equal to the attribute's default would be dropped on write and come back as the
	  /// initializer's value.
	  /// </summary>
	  private string _res_table_id = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"res_table_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string res_table_id
	  {
		get {return _res_table_id;}
		set {_res_table_id = value;}
	  }
	  /// <summary>
	  /// Here an unset id is 0, not the -1 used in several classes below, so a real id of 0 is
	  /// never written and reads back as 0. TwosComplement is a plain varint, so any negative id is
	  /// sign-extended and takes ten bytes.
	  /// </summary>
	  private int _table_id = default(int);
	  [global::System.ComponentModel.DefaultValue(default(int))]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int table_id
	  {
		get {return _table_id;}
		set {_table_id = value;}
	  }
	  private int _player_id = default(int);
	  [global::System.ComponentModel.DefaultValue(default(int))]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  /// <summary>
	  /// The list has no setter. protobuf-net adds each decoded element to this existing list, so
	  /// deserializing into an instance that already holds players appends to it rather than
	  /// replacing it. An empty list writes nothing for field 5.
	  /// </summary>
	  private readonly List<Player> _players = new List<Player>();
	  [global::ProtoBuf.ProtoMember(5, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Player> players
	  {
		get { return _players; }
	  }
	  /// <summary>
	  /// A null sub-message is not written, and when field 6 is absent the reader leaves null, so
	  /// code that reads game_details must handle null.
	  /// </summary>
	  private TableRequest.GameDetail _game_details = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"game_details", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public TableRequest.GameDetail game_details
	  {
		get {return _game_details;}
		set {_game_details = value;}
	  }
	  private GameData _game_data = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"game_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public GameData game_data
	  {
		get {return _game_data;}
		set {_game_data = value;}
	  }
	  private PlayerPreferences _player_preferences = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"player_preferences", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public PlayerPreferences player_preferences
	  {
		get {return _player_preferences;}
		set {_player_preferences = value;}
	  }
	  /// <summary>
	  /// This holds fields read from the wire whose numbers this class does not declare.
	  /// Extensible.GetExtensionObject creates the buffer only when createIfMissing is true, so it
	  /// stays null after reads that find no such fields. The method is an explicit interface
	  /// member, reachable only through IExtensible.
	  /// </summary>
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	    
	    
		/// <summary>
		/// Each member goes on the wire as the varint given by its ProtoEnum Value, and each C#
		/// value is kept equal to that Value. Changing either number changes what peers decode.
		/// </summary>
		[Serializable, global::ProtoBuf.ProtoContract(Name = @"Type")]
		public enum Type
		{
				
		  [global::ProtoBuf.ProtoEnum(Name=@"CREATE", Value=0)]
		  CREATE = 0,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"JOIN", Value=1)]
		  JOIN = 1,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"RESURRECT", Value=2)]
		  RESURRECT = 2,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"JOIN_OR_CREATE", Value=3)]
		  JOIN_OR_CREATE = 3
		}
		
	  /// <summary>
	  /// GameDetail travels as field 6 of TableRequest. All its fields are optional with matching
	  /// defaults, so a freshly constructed GameDetail writes no fields and encodes as an empty
	  /// message body.
	  /// </summary>
	  [Serializable, global::ProtoBuf.ProtoContract(Name = @"GameDetail")]
	  public class GameDetail : global::ProtoBuf.IExtensible
	  {
		public GameDetail() {
		}
		
		private string _name = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
		  get {return _name;}
		  set {_name = value;}
		}
		private string _pass = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pass
		{
		  get {return _pass;}
		  set {_pass = value;}
		}
		/// <summary>
		/// Each flag starts as false, and only true is written. With a one-byte tag, a true flag
		/// costs two bytes: the tag, then the value 1.
		/// </summary>
		private bool _create = default(bool);
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"create", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool create
		{
		  get {return _create;}
		  set {_create = value;}
		}
		private bool _resurrect = default(bool);
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resurrect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool resurrect
		{
		  get {return _resurrect;}
		  set {_resurrect = value;}
		}
		private bool _unrated = default(bool);
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unrated", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool unrated
		{
		  get {return _unrated;}
		  set {_unrated = value;}
		}
		private bool _lurkable = default(bool);
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lurkable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool lurkable
		{
		  get {return _lurkable;}
		  set {_lurkable = value;}
		}
		/// <summary>
		/// The value 0 is not written. Because these use TwosComplement, a negative value such as
		/// -1 is written as a ten-byte varint.
		/// </summary>
		private int _bot_nb = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bot_nb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bot_nb
		{
		  get {return _bot_nb;}
		  set {_bot_nb = value;}
		}
		private int _min_karma = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"min_karma", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int min_karma
		{
		  get {return _min_karma;}
		  set {_min_karma = value;}
		}
		/// <summary>
		/// This flag is a separate field from TableRequest.Type.JOIN_OR_CREATE, and nothing in
		/// these classes sets one from the other.
		/// </summary>
		private bool _join_or_create = default(bool);
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"join_or_create", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool join_or_create
		{
		  get {return _join_or_create;}
		  set {_join_or_create = value;}
		}
		/// <summary>
		/// Each class keeps its own extension buffer, so unknown fields read inside a GameDetail
		/// stay with that nested object and are written back inside it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	}

	/// <summary>
	/// Every int field here starts at -1, so an unset id can be told apart from 0. Since -1 matches
	/// the DefaultValue, it is never written and is restored from the initializer on read.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatRequest")]
	public class ChatRequest : global::ProtoBuf.IExtensible
	{
	  public ChatRequest() {
	  }
	  
	  private int _player_id = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  /// <summary>
	  /// ZigZag maps small negative numbers to small varints. For example, -2 becomes 3, a single
	  /// byte, while player_id above uses TwosComplement and would spend ten bytes on -2. Changing
	  /// DataFormat changes the bytes, so writers and readers must use the same format.
	  /// </summary>
	  private int _message = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
	  public int message
	  {
		get {return _message;}
		set {_message = value;}
	  }
	  /// <summary>
	  /// When field 3 is absent, the reader leaves -1 from the initializer, so -1 is the value for
	  /// no whisper target.
	  /// </summary>
	  private int _whisper_id = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"whisper_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int whisper_id
	  {
		get {return _whisper_id;}
		set {_whisper_id = value;}
	  }
	  /// <summary>
	  /// Empty strings are not written. A reader that finds no field 4 keeps "".
	  /// </summary>
	  private string _message_string = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string message_string
	  {
		get {return _message_string;}
		set {_message_string = value;}
	  }
	  private string _name = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string name
	  {
		get {return _name;}
		set {_name = value;}
	  }
	  private string _game = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"game", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string game
	  {
		get {return _game;}
		set {_game = value;}
	  }
	  /// <summary>
	  /// These three flags follow the same rule as the other booleans: only true goes on the wire.
	  /// </summary>
	  private bool _insanity = default(bool);
	  [global::System.ComponentModel.DefaultValue(default(bool))]
	  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"insanity", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool insanity
	  {
		get {return _insanity;}
		set {_insanity = value;}
	  }
	  private bool _blocked = default(bool);
	  [global::System.ComponentModel.DefaultValue(default(bool))]
	  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"blocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool blocked
	  {
		get {return _blocked;}
		set {_blocked = value;}
	  }
	  private bool _in_lobby = default(bool);
	  [global::System.ComponentModel.DefaultValue(default(bool))]
	  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"in_lobby", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool in_lobby
	  {
		get {return _in_lobby;}
		set {_in_lobby = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// AuthRequest has two required strings and nine optional fields. In a default instance, all
	/// optional fields are empty or false and are not written.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"AuthRequest")]
	public class AuthRequest : global::ProtoBuf.IExtensible
	{
	  public AuthRequest() {
	  }
	  
	  /// <summary>
	  /// Unlike the other strings in these classes, name and pass have no initializer, so they
	  /// start as null rather than "". Code that reads a freshly constructed request before
	  /// assigning them sees null.
	  /// </summary>
	  private string _name;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string name
	  {
		get {return _name;}
		set {_name = value;}
	  }
	  private string _pass;
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string pass
	  {
		get {return _pass;}
		set {_pass = value;}
	  }
	  /// <summary>
	  /// The nonce and hmac are carried as opaque strings. These classes do not compute or check
	  /// them, and an empty value is not written.
	  /// </summary>
	  private string _nonce = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nonce", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string nonce
	  {
		get {return _nonce;}
		set {_nonce = value;}
	  }
	  private string _hmac = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hmac", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string hmac
	  {
		get {return _hmac;}
		set {_hmac = value;}
	  }
	  /// <summary>
	  /// The bot flag starts as false and is written only when true.
	  /// </summary>
	  private bool _bot = default(bool);
	  [global::System.ComponentModel.DefaultValue(default(bool))]
	  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bot", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool bot
	  {
		get {return _bot;}
		set {_bot = value;}
	  }
	  private string _bot_name = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bot_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string bot_name
	  {
		get {return _bot_name;}
		set {_bot_name = value;}
	  }
	  /// <summary>
	  /// The Name here keeps camelCase while neighbouring fields use underscores. It only labels
	  /// the field in schema output; the binary encoding uses the number 7 alone.
	  /// </summary>
	  private string _partnerId = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"partnerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string partnerId
	  {
		get {return _partnerId;}
		set {_partnerId = value;}
	  }
	  private string _partnerUserId = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"partnerUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string partnerUserId
	  {
		get {return _partnerUserId;}
		set {_partnerUserId = value;}
	  }
	  private string _sessionToken = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sessionToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string sessionToken
	  {
		get {return _sessionToken;}
		set {_sessionToken = value;}
	  }
	  /// <summary>
	  /// Both user agent strings are optional, and an empty value writes nothing for field 10 or
	  /// 11.
	  /// </summary>
	  private string _user_agent = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"user_agent", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string user_agent
	  {
		get {return _user_agent;}
		set {_user_agent = value;}
	  }
	  private string _full_user_agent = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"full_user_agent", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string full_user_agent
	  {
		get {return _full_user_agent;}
		set {_full_user_agent = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// DisconnectRequest carries one required flag and an optional id. Because table_death is
	/// required, it is written even when false, so the message is never empty on the wire.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"DisconnectRequest")]
	public class DisconnectRequest : global::ProtoBuf.IExtensible
	{
	  public DisconnectRequest() {
	  }
	  
	  private bool _table_death;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_death", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool table_death
	  {
		get {return _table_death;}
		set {_table_death = value;}
	  }
	  /// <summary>
	  /// ZigZag with a default of -1: an unset id is omitted, and a set id such as 5 is written as
	  /// the varint 10.
	  /// </summary>
	  private int _player_id = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are repeated, so a request with empty lists encodes to zero bytes.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"TableListRequest")]
	public class TableListRequest : global::ProtoBuf.IExtensible
	{
	  public TableListRequest() {
	  }
	  
	  /// <summary>
	  /// This is a get-only list. Deserializing into an existing instance appends tables to
	  /// whatever it already holds.
	  /// </summary>
	  private readonly List<Table> _tables = new List<Table>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"tables", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Table> tables
	  {
		get { return _tables; }
	  }
	  /// <summary>
	  /// Clients travel as field 2 and follow the same append-on-read rule as tables.
	  /// </summary>
	  private readonly List<Client> _clients = new List<Client>();
	  [global::ProtoBuf.ProtoMember(2, Name=@"clients", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Client> clients
	  {
		get { return _clients; }
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// LurkRequest requires table_id, so it is written even when 0. The other five fields are
	/// omitted at their defaults.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"LurkRequest")]
	public class LurkRequest : global::ProtoBuf.IExtensible
	{
	  public LurkRequest() {
	  }
	  
	  private int _table_id;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int table_id
	  {
		get {return _table_id;}
		set {_table_id = value;}
	  }
	  /// <summary>
	  /// ZigZag with a default of -1, matching DisconnectRequest.player_id, so both encode the same
	  /// id to the same bytes.
	  /// </summary>
	  private int _player_id = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  /// <summary>
	  /// The property name is singular, but field 3 is repeated and holds any number of elements.
	  /// </summary>
	  private readonly List<Player> _player = new List<Player>();
	  [global::ProtoBuf.ProtoMember(3, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Player> player
	  {
		get { return _player; }
	  }
	  /// <summary>
	  /// Unlike player_id above, this id defaults to 0, so an id of 0 is not written.
	  /// </summary>
	  private int _current_player_id = default(int);
	  [global::System.ComponentModel.DefaultValue(default(int))]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current_player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int current_player_id
	  {
		get {return _current_player_id;}
		set {_current_player_id = value;}
	  }
	  private GameData _game_data = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public GameData game_data
	  {
		get {return _game_data;}
		set {_game_data = value;}
	  }
	  /// <summary>
	  /// A null my_player is omitted, and a reader that finds no field 6 leaves it null.
	  /// </summary>
	  private Player _my_player = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"my_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public Player my_player
	  {
		get {return _my_player;}
		set {_my_player = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// PlayerInfoRequest mixes scalars, one nested message and one repeated field. A default
	/// instance writes no fields.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerInfoRequest")]
	public class PlayerInfoRequest : global::ProtoBuf.IExtensible
	{
	  public PlayerInfoRequest() {
	  }
	  
	  /// <summary>
	  /// This uses TwosComplement with a default of -1, so -1 is omitted, but any other negative id
	  /// costs ten bytes.
	  /// </summary>
	  private int _player_id = -1;
	  [global::System.ComponentModel.DefaultValue(-1)]
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  /// <summary>
	  /// The ring flag starts as false, and only true is written.
	  /// </summary>
	  private bool _ring = default(bool);
	  [global::System.ComponentModel.DefaultValue(default(bool))]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ring", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool ring
	  {
		get {return _ring;}
		set {_ring = value;}
	  }
	  /// <summary>
	  /// A null nested message is not written, and the reader leaves it null when field 3 is
	  /// absent.
	  /// </summary>
	  private Player _player = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public Player player
	  {
		get {return _player;}
		set {_player = value;}
	  }
	  /// <summary>
	  /// h1 and h2 are optional strings with "" as their default, so an empty value writes nothing.
	  /// </summary>
	  private string _h1 = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"h1", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string h1
	  {
		get {return _h1;}
		set {_h1 = value;}
	  }
	  private string _h2 = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"h2", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string h2
	  {
		get {return _h2;}
		set {_h2 = value;}
	  }
	  /// <summary>
	  /// Achievements are appended to this existing list on read, and an empty list writes nothing
	  /// for field 6.
	  /// </summary>
	  private readonly List<PlayerAchievement> _achievements = new List<PlayerAchievement>();
	  [global::ProtoBuf.ProtoMember(6, Name=@"achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<PlayerAchievement> achievements
	  {
		get { return _achievements; }
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// FindInfoRequest has three optional fields. A default instance writes no fields.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"FindInfoRequest")]
	public class FindInfoRequest : global::ProtoBuf.IExtensible
	{
	  public FindInfoRequest() {
	  }
	  
	  /// <summary>
	  /// FixedSize stores the float as four bytes. A non-zero value costs five bytes with its tag,
	  /// and 0 is not written.
	  /// </summary>
	  private float _frequency = default(float);
	  [global::System.ComponentModel.DefaultValue(default(float))]
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"frequency", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	  public float frequency
	  {
		get {return _frequency;}
		set {_frequency = value;}
	  }
	  /// <summary>
	  /// Dates are carried as plain strings. These classes neither parse nor check them, and an
	  /// empty string is not written.
	  /// </summary>
	  private string _last_game_date = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_game_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string last_game_date
	  {
		get {return _last_game_date;}
		set {_last_game_date = value;}
	  }
	  private string _next_scheduled_game = "";
	  [global::System.ComponentModel.DefaultValue("")]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"next_scheduled_game", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string next_scheduled_game
	  {
		get {return _next_scheduled_game;}
		set {_next_scheduled_game = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// StartGameRequest carries a single flag whose default is true, the reverse of every other
	/// boolean here.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"StartGameRequest")]
	public class StartGameRequest : global::ProtoBuf.IExtensible
	{
	  public StartGameRequest() {
	  }
	  
	  /// <summary>
	  /// Because the default is true, only false is written: a tag byte followed by 0. A message
	  /// with ready true is empty on the wire, and the reader gets true back from this initializer.
	  /// If the initializer changed without the attribute, a sent true would be dropped and read
	  /// back as false.
	  /// </summary>
	  private bool _ready = true;
	  [global::System.ComponentModel.DefaultValue(true)]
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool ready
	  {
		get {return _ready;}
		set {_ready = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// CompressedTableList has the same field numbers and element types as TableListRequest, so
	/// bytes written from one parse as the other.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"CompressedTableList")]
	public class CompressedTableList : global::ProtoBuf.IExtensible
	{
	  public CompressedTableList() {
	  }
	  
	  private readonly List<Table> _tables = new List<Table>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"tables", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Table> tables
	  {
		get { return _tables; }
	  }
	  private readonly List<Client> _clients = new List<Client>();
	  [global::ProtoBuf.ProtoMember(2, Name=@"clients", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public List<Client> clients
	  {
		get { return _clients; }
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// All three fields are required and written even at their defaults. This class does not
	/// compress or decompress the bytes, and does not compare nb_tables with their contents.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"CompressedTableListRequest")]
	public class CompressedTableListRequest : global::ProtoBuf.IExtensible
	{
	  public CompressedTableListRequest() {
	  }
	  
	  /// <summary>
	  /// The byte array goes on the wire as a length-delimited field, with its length as a varint
	  /// followed by the raw bytes.
	  /// </summary>
	  private byte[] _compressed;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"compressed", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public byte[] compressed
	  {
		get {return _compressed;}
		set {_compressed = value;}
	  }
	  /// <summary>
	  /// nb_tables is required and written even when 0, as a plain varint.
	  /// </summary>
	  private int _nb_tables;
	  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nb_tables", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int nb_tables
	  {
		get {return _nb_tables;}
		set {_nb_tables = value;}
	  }
	  /// <summary>
	  /// open is required and written even when false.
	  /// </summary>
	  private bool _open;
	  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public bool open
	  {
		get {return _open;}
		set {_open = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// BuddyListRequest has two enum fields with non-null defaults, plus an id and an optional
	/// nested list.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"BuddyListRequest")]
	public class BuddyListRequest : global::ProtoBuf.IExtensible
	{
	  public BuddyListRequest() {
	  }
	  
	  /// <summary>
	  /// NONE is the default, so a request with no action omits field 1, and the reader restores
	  /// NONE from the initializer.
	  /// </summary>
	  private BuddyListRequest.Action _action = BuddyListRequest.Action.NONE;
	  [global::System.ComponentModel.DefaultValue(BuddyListRequest.Action.NONE)]
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public BuddyListRequest.Action action
	  {
		get {return _action;}
		set {_action = value;}
	  }
	  /// <summary>
	  /// ZigZag with a default of 0: an id of 0 is omitted, and a negative id stays short, for
	  /// example -1 is written as 1.
	  /// </summary>
	  private int _buddy_id = default(int);
	  [global::System.ComponentModel.DefaultValue(default(int))]
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buddy_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
	  public int buddy_id
	  {
		get {return _buddy_id;}
		set {_buddy_id = value;}
	  }
	  /// <summary>
	  /// A null buddy_list is not written and reads back as null.
	  /// </summary>
	  private BuddyList _buddy_list = null;
	  [global::System.ComponentModel.DefaultValue(null)]
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buddy_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public BuddyList buddy_list
	  {
		get {return _buddy_list;}
		set {_buddy_list = value;}
	  }
	  /// <summary>
	  /// BUDDY is value 0 and the default, so only IGNORE is written for field 4.
	  /// </summary>
	  private BuddyListRequest.Kind _list = BuddyListRequest.Kind.BUDDY;
	  [global::System.ComponentModel.DefaultValue(BuddyListRequest.Kind.BUDDY)]
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public BuddyListRequest.Kind list
	  {
		get {return _list;}
		set {_list = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	    
	    
		/// <summary>
		/// The values run from 0 to 4 and are written as varints. NONE, at 0, is also the default
		/// that is never written.
		/// </summary>
		[Serializable, global::ProtoBuf.ProtoContract(Name = @"Action")]
		public enum Action
		{
				
		  [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
		  NONE = 0,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIBE", Value=1)]
		  SUBSCRIBE = 1,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"UNSUBSCRIBE", Value=2)]
		  UNSUBSCRIBE = 2,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=3)]
		  ADD = 3,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"REMOVE", Value=4)]
		  REMOVE = 4
		}
		
		/// <summary>
		/// Kind has two values. BUDDY, at 0, is the default and is omitted on the wire.
		/// </summary>
		[Serializable, global::ProtoBuf.ProtoContract(Name = @"Kind")]
		public enum Kind
		{
				
		  [global::ProtoBuf.ProtoEnum(Name=@"BUDDY", Value=0)]
		  BUDDY = 0,
				
		  [global::ProtoBuf.ProtoEnum(Name=@"IGNORE", Value=1)]
		  IGNORE = 1
		}
		
	}

	/// <summary>
	/// YourTurnRequest has one required int, so every message carries field 1, even when player_id
	/// is 0.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name = @"YourTurnRequest")]
	public class YourTurnRequest : global::ProtoBuf.IExtensible
	{
	  public YourTurnRequest() {
	  }
	  
	  private int _player_id;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int player_id
	  {
		get {return _player_id;}
		set {_player_id = value;}
	  }
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
