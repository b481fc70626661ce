namespace com.zenmerix.async
{
    /// <summary>
    /// One player's clock. The game treats a remaining time of 0 or less as lost on time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameClock")]
    public class GameClock : global::ProtoBuf.IExtensible
    {
        private long _remaining = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remaining", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long remaining
        {
            get { return _remaining; }
            set { _remaining = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
