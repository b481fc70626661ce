/*
 * A message that names one offer by a 64-bit id on tag 1.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="DisengageGameRequest")]
    public class DisengageGameRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Zero is both the initial value and the DefaultValue. An id of 0 is therefore not written
        /// and cannot be told apart from an absent field. Under TwosComplement a negative id costs
        /// ten bytes.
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
