/*
 * A message pairing optional automatch data (tag 1) with an integer turn timeout (tag 2). A field
 * left at null or 0 is skipped on write, and an absent field reads back as that same value.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="EngageGameRequest")]
    public class EngageGameRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private AutomatchGameData _match_data = null;
        /// <summary>
        /// A timeout of 0 equals DefaultValue, so it is omitted and reads back as 0. A negative
        /// timeout is still encoded, as a ten-byte varint.
        /// </summary>
        private int _turn_timeout = 0;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="match_data", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutomatchGameData match_data {
            get { return _match_data; }
            set { _match_data = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="turn_timeout", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int turn_timeout {
            get { return _turn_timeout; }
            set { _turn_timeout = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
