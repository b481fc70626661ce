/*
 * Pairs a game_id (tag 1) with a repeated list of StatusReport.PlayerClock entries (tag 2) in one
 * protobuf-net message, reusing the clock type nested in StatusReport.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClocksStatusRequest")]
    public class ClocksStatusRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Encoded as a varint; a game_id of 0 equals its DefaultValue and is not written, so a
        /// reader cannot tell 0 from absent.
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
        /// Repeated field with no setter: the list is created once, protobuf-net appends each
        /// decoded clock to this same instance, and callers fill it with Add; an empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StatusReport.PlayerClock> _clock = new global::System.Collections.Generic.List<StatusReport.PlayerClock>();
        [global::ProtoBuf.ProtoMember(2, Name=@"clock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StatusReport.PlayerClock> clock
        {
            get { return _clock; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
