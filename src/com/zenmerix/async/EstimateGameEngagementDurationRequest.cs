/*
 * A message whose only field is optional automatch data on tag 1. This matches the first tag of
 * EngageGameRequest, so AutomatchGameData is encoded the same way in both.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="EstimateGameEngagementDurationRequest")]
    public class EstimateGameEngagementDurationRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stays null when tag 1 is absent, so callers need a null check before using it.
        /// </summary>
        private AutomatchGameData _match_data = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="match_data", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutomatchGameData match_data {
            get { return _match_data; }
            set { _match_data = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
