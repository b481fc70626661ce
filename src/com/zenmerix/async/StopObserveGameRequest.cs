/*
 * Asks to stop observing a game, carrying a game_id (tag 1) and a session (tag 2) as optional
 * varints; it has no observer field, unlike StartObserveGameRequest.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StopObserveGameRequest")]
    public class StopObserveGameRequest : global::ProtoBuf.IExtensible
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
        /// Uses tag 2 for the session, where StartObserveGameRequest keeps its observer_session
        /// under tag 3, so the two messages do not share a field layout.
        /// </summary>
        private long _session = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
