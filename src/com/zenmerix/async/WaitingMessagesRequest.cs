/*
 * Declares WaitingMessagesRequest and its nested GameMessages as protobuf-net messages with no
 * declared fields. Each keeps its own undeclared wire fields in a separate extensionObject.
 */
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WaitingMessagesRequest")]
    public class WaitingMessagesRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// GameMessages is a contract of its own; being nested changes only its C# name, not how it
        /// is encoded.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameMessages")]
        public class GameMessages : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
