/*
 * Defines the per-game report message: a game id, a status, the players, per-player clocks, two
 * integer lists and the game's GameConfiguration. Scalar fields are skipped on write while they
 * equal their DefaultValue. The four lists are getter-only, so protobuf-net fills the existing
 * instances when reading. The nested PlayerClock pairs one player_id with a GameClock.
 */
namespace com.zenmerix.async
{
    /// <summary>
    /// The state of one of the player's games, as the game list carries it. The field numbers
    /// are not known from the client and were chosen here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StatusReport")]
    public class StatusReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A 0 id is never written, so a report with no id on the wire reads back as game 0.
        /// </summary>
        private long _game_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        /// <summary>
        /// Starts at IN_PROGRESS rather than 0, and GameStatus has no 0 member, so a fresh report
        /// holds a named value. An IN_PROGRESS status is omitted on write, and an absent field
        /// reads back as IN_PROGRESS.
        /// </summary>
        private GameStatus _status = GameStatus.IN_PROGRESS;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GameStatus.IN_PROGRESS)]
        public GameStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Getter-only and readonly, so deserialization appends into this list: merging a second
        /// message into the same instance adds to the players already there instead of replacing
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Player> _players = new global::System.Collections.Generic.List<Player>();
        [global::ProtoBuf.ProtoMember(3, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Player> players
        {
            get { return _players; }
        }
        private readonly global::System.Collections.Generic.List<StatusReport.PlayerClock> _clock = new global::System.Collections.Generic.List<StatusReport.PlayerClock>();
        [global::ProtoBuf.ProtoMember(4, Name=@"clock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StatusReport.PlayerClock> clock
        {
            get { return _clock; }
        }
        /// <summary>
        /// Not packed, so each integer is written with its own tag, and an empty list writes
        /// nothing; left_players is encoded the same way.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _forfeiters = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(5, Name=@"forfeiters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> forfeiters
        {
            get { return _forfeiters; }
        }
        private readonly global::System.Collections.Generic.List<int> _left_players = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name=@"left_players", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> left_players
        {
            get { return _left_players; }
        }
        /// <summary>
        /// Null by default and then not written, so code reading a report must allow for no
        /// configuration.
        /// </summary>
        private GameConfiguration _configuration = default(GameConfiguration);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"configuration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(GameConfiguration))]
        public GameConfiguration configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }
        /// <summary>
        /// Keeps wire fields this contract does not declare, so they survive a read and a re-write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerClock")]
        public class PlayerClock : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// A player_id of 0 is omitted on the wire, the same as an unset one.
            /// </summary>
            private int _player_id = default(int);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int player_id
            {
                get { return _player_id; }
                set { _player_id = value; }
            }
            /// <summary>
            /// Null unless the message carried a clock for this entry.
            /// </summary>
            private GameClock _clock = null;
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clock", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public GameClock clock
            {
                get { return _clock; }
                set { _clock = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
