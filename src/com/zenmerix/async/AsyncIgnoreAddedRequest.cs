#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AsyncIgnoreAddedRequest")]
    public class AsyncIgnoreAddedRequest : global::ProtoBuf.IExtensible
    {
        private Player _added_ignore = default(Player);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"added_ignore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Player))]
        public Player added_ignore
        {
            get { return _added_ignore; }
            set { _added_ignore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives protobuf-net a place to keep fields whose tags this class does not declare, so
        /// they survive a read followed by a write; the store is created only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
