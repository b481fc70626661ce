/*
 * Carries one AsyncIgnore under tag 1 as a protobuf-net message; an unset value stays null and is
 * omitted from the bytes.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AsyncIgnoreRemovedRequest")]
    public class AsyncIgnoreRemovedRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Typed AsyncIgnore rather than Player, unlike the added_ignore field of
        /// AsyncIgnoreAddedRequest.
        /// </summary>
        private AsyncIgnore _removed_ignore = default(AsyncIgnore);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"removed_ignore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AsyncIgnore))]
        public AsyncIgnore removed_ignore
        {
            get { return _removed_ignore; }
            set { _removed_ignore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
