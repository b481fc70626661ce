/*
 * A message with one optional flag, subscribe, that protobuf-net serializes on tag 1. Fields the
 * class does not map are kept in an extension object, so they survive a read-write round trip.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AskServerStatisticsRequest")]
    public class AskServerStatisticsRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private bool _subscribe = false;

        /// <summary>
        /// False matches DefaultValue, so protobuf-net omits the field when it is false; only true
        /// appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="subscribe", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool subscribe {
            get { return _subscribe; }
            set { _subscribe = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
