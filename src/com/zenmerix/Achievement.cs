/*
 * Declares the Achievement message for protobuf-net with no fields of its own, plus three nested
 * enums that declare no values; fields read from the wire are kept in the extension object.
 */
namespace com.zenmerix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achievement")]
    public class Achievement : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing as false returns the current store without allocating one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type
        {
        }

        [global::ProtoBuf.ProtoContract(Name=@"Unicity")]
        public enum Unicity
        {
        }

        [global::ProtoBuf.ProtoContract(Name=@"Status")]
        public enum Status
        {
        }
    }
}
