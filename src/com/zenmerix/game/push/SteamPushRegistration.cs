/*
 * Declares the protobuf-net message "SteamPushRegistration" with no fields; all fields it reads
 * are unknown, so they are stored in extensionObject and written back out.
 */
namespace com.zenmerix.game.push
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SteamPushRegistration")]
    public class SteamPushRegistration : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
