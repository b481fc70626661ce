/*
 * Asks to begin observing a game with three optional varint fields: the game_id, an observer
 * number and an observer_session. Its counterpart StopObserveGameRequest carries a game_id and a
 * session under tags 1 and 2.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartObserveGameRequest")]
    public class StartObserveGameRequest : global::ProtoBuf.IExtensible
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
        /// A 32-bit int here, while observer_session and game_id are 64-bit longs; 0 is omitted.
        /// </summary>
        private int _observer = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"observer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int observer
        {
            get { return _observer; }
            set { _observer = value; }
        }
        /// <summary>
        /// Kept under tag 3 as a long; a session of 0 equals its DefaultValue, is not written and
        /// reads back as 0.
        /// </summary>
        private long _observer_session = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"observer_session", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long observer_session
        {
            get { return _observer_session; }
            set { _observer_session = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
