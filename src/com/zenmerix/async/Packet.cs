/*
 * An envelope pairing a 64-bit id (tag 1) with a Message payload (tag 3). Tag 2 is not mapped, so
 * any tag-2 data a peer sends lands in the extension object instead of being lost.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="Packet")]
    public class Packet : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private long _id = default(long);
        /// <summary>
        /// The payload is written as a length-prefixed nested Message. It stays null when tag 3 is
        /// missing, and null is not written.
        /// </summary>
        private Message _payload = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="payload", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Message payload {
            get { return _payload; }
            set { _payload = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
