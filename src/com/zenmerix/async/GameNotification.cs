/*
 * Tells one recipient, identified by recipientDowId, about an event in a game: the game_id, one of
 * five Event values and a turn_index, all varint fields of one protobuf-net message. Every field
 * is optional and equal to its DefaultValue at start, so a fresh notification encodes to an empty
 * body.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameNotification")]
    public class GameNotification : global::ProtoBuf.IExtensible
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
        /// Starts at YOUR_TURN, its DefaultValue, so a YOUR_TURN event is not written and a reader
        /// missing tag 2 restores YOUR_TURN; every other event is sent explicitly.
        /// </summary>
        private GameNotification.Event _event = GameNotification.Event.YOUR_TURN;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GameNotification.Event.YOUR_TURN)]
        public GameNotification.Event @event
        {
            get { return _event; }
            set { _event = value; }
        }
        /// <summary>
        /// Zero is its DefaultValue and is omitted, so a turn_index of 0 and an absent one read
        /// back the same; a negative value is still allowed and takes the full ten-byte varint.
        /// </summary>
        private int _turn_index = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"turn_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int turn_index
        {
            get { return _turn_index; }
            set { _turn_index = value; }
        }
        /// <summary>
        /// Varint under tag 4; 0 is treated as unset and omitted like the other int fields.
        /// </summary>
        private int _recipientDowId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recipientDowId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int recipientDowId
        {
            get { return _recipientDowId; }
            set { _recipientDowId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Values run 1 to 5 with no 0, so default(Event) names no member and the initializer on
        /// _event is what gives a new notification a valid value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Event")]
        public enum Event
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"YOUR_TURN", Value=1)]
            YOUR_TURN = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"GAME_OVER", Value=2)]
            GAME_OVER = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"YOUR_TURN_INVITE", Value=3)]
            YOUR_TURN_INVITE = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"YOUR_TURN_ROBOT", Value=4)]
            YOUR_TURN_ROBOT = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"CONFIRM_INVITATION", Value=5)]
            CONFIRM_INVITATION = 5,
        }
  
    }
}

#pragma warning restore CS1591, CS0612, CS3021
