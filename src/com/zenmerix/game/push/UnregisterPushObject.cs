/*
 * Declares the protobuf-net message "UnregisterPushObject" with no fields; every field it reads is
 * unknown, so it is stored in extensionObject and written back unchanged.
 */
namespace com.zenmerix.game.push
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnregisterPushObject")]
    public class UnregisterPushObject : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
