/*
 * A message holding an int match completion time on tag 1 and a 64-bit offer id on tag 2. Both
 * default to 0, are skipped on write when 0, and read back as 0 when absent.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="GameEngagedRequest")]
    public class GameEngagedRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 here matches the only field of GameEngagementDurationEstimationRequest; this
        /// message adds offer_id on tag 2.
        /// </summary>
        private int _match_completion_time = 0;
        private long _offer_id = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="match_completion_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int match_completion_time {
            get { return _match_completion_time; }
            set { _match_completion_time = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="offer_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
