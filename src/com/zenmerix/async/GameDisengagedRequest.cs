/*
 * A message with one 64-bit offer id on tag 1. It is encoded the same way as DisengageGameRequest,
 * so the two share an identical byte layout.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="GameDisengagedRequest")]
    public class GameDisengagedRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Zero matches DefaultValue and is omitted, so an offer id of 0 reads back the same as a
        /// missing one.
        /// </summary>
        private long _offer_id = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="offer_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long offer_id {
            get { return _offer_id; }
            set { _offer_id = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
