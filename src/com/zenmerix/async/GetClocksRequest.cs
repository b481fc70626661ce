/*
 * Sends only a game_id under tag 1 in a protobuf-net message, the same id field that
 * ClocksStatusRequest pairs with its clock list.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetClocksRequest")]
    public class GetClocksRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Varint field; 0 equals its DefaultValue and is omitted, so the whole message can encode
        /// to an empty body.
        /// </summary>
        private long _game_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
