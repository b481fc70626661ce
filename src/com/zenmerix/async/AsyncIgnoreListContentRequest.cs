/*
 * Wraps a single AsyncIgnoreList under tag 1 as a protobuf-net message; an unset list stays null
 * and is left out of the encoded bytes.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AsyncIgnoreListContentRequest")]
    public class AsyncIgnoreListContentRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds a reference to the whole AsyncIgnoreList, so the list's own contents are encoded
        /// as a nested message inside tag 1 rather than flattened into this one.
        /// </summary>
        private AsyncIgnoreList _ignores = default(AsyncIgnoreList);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ignores", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AsyncIgnoreList))]
        public AsyncIgnoreList ignores
        {
            get { return _ignores; }
            set { _ignores = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
