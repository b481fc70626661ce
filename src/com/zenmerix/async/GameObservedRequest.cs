/*
 * Reports the outcome of observing a game: the game_id, a Status value and, under tag 3, a
 * StatusReport, all optional in one protobuf-net message. Status starts at OK, and the other six
 * members name the conditions under which observing did not go ahead. Nothing in this class ties
 * game_status to status, so a reader has to check both.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameObservedRequest")]
    public class GameObservedRequest : global::ProtoBuf.IExtensible
    {
        private long _game_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        /// <summary>
        /// Starts at OK, its DefaultValue, so an OK status is not written and a missing tag 2 reads
        /// back as OK; any other status is always put on the wire.
        /// </summary>
        private GameObservedRequest.Status _status = GameObservedRequest.Status.OK;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GameObservedRequest.Status.OK)]
        public GameObservedRequest.Status status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Nested StatusReport message under tag 3; it stays null unless set or read, and null is
        /// left out when writing.
        /// </summary>
        private StatusReport _game_status = default(StatusReport);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(StatusReport))]
        public StatusReport game_status
        {
            get { return _game_status; }
            set { _game_status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Members are numbered 1 to 7 with no 0, so default(Status) is not a member; the
        /// initializer on _status keeps new instances at OK.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Status")]
        public enum Status
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
            OK = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"IN_GAME_ERROR", Value=2)]
            IN_GAME_ERROR = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"NO_SUCH_GAME_ERROR", Value=3)]
            NO_SUCH_GAME_ERROR = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"FORBIDDEN_ERROR", Value=4)]
            FORBIDDEN_ERROR = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"GAME_NOT_STARTED", Value=5)]
            GAME_NOT_STARTED = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"GAME_OVER", Value=6)]
            GAME_OVER = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"NOT_IN_LOBBY", Value=7)]
            NOT_IN_LOBBY = 7,
        }
  
    }
}

#pragma warning restore CS1591, CS0612, CS3021
