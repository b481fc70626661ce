/*
 * A message with no mapped fields, so it serializes to an empty body. Any fields a peer sends in
 * it end up only in the extension object.
 */
namespace com.zenmerix.@async {
    using System;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AsyncDisconnectRequest")]
    public class AsyncDisconnectRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
