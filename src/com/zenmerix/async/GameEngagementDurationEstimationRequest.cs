/*
 * A message carrying one int, match_completion_time, on tag 1. A value of 0 is not written, and a
 * missing field reads back as 0. Under TwosComplement a negative value is encoded as a ten-byte
 * varint.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="GameEngagementDurationEstimationRequest")]
    public class GameEngagementDurationEstimationRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private int _match_completion_time = 0;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="match_completion_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int match_completion_time {
            get { return _match_completion_time; }
            set { _match_completion_time = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
