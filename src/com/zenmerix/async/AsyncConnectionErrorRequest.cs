/*
 * A message that reports a connection error as one enum code on tag 1. The enum ConnectionError is
 * nested inside the class, and each member's C# value equals its wire number, 0 through 6.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AsyncConnectionErrorRequest")]
    public class AsyncConnectionErrorRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as UNKNOWN (0), which equals DefaultValue. An UNKNOWN code is therefore omitted
        /// on write, and a missing tag 1 reads back as UNKNOWN.
        /// </summary>
        private AsyncConnectionErrorRequest.ConnectionError _code = AsyncConnectionErrorRequest.ConnectionError.UNKNOWN;

        /// <summary>
        /// TwosComplement writes the enum's integer as a plain varint, so each of the values 0–6
        /// takes a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsyncConnectionErrorRequest.ConnectionError.UNKNOWN)]
        public AsyncConnectionErrorRequest.ConnectionError code {
            get { return _code; }
            set { _code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// The wire number is each ProtoEnum Value. Changing a number here makes the code disagree
        /// with any peer that still uses the old number.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="ConnectionError")]
        public enum ConnectionError {
            
            [global::ProtoBuf.ProtoEnum(Name="UNKNOWN", Value=0)]
            UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name="ACCESS_DENIED", Value=1)]
            ACCESS_DENIED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name="SERVERFULL_ERROR", Value=2)]
            SERVERFULL_ERROR = 2,
            
            [global::ProtoBuf.ProtoEnum(Name="MAINTENANCE_MODE", Value=3)]
            MAINTENANCE_MODE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name="NEED_AUTHENTICATION", Value=4)]
            NEED_AUTHENTICATION = 4,
            
            [global::ProtoBuf.ProtoEnum(Name="UNKNOWN_GAME_TYPE", Value=5)]
            UNKNOWN_GAME_TYPE = 5,
            
            [global::ProtoBuf.ProtoEnum(Name="SERVER_ERROR", Value=6)]
            SERVER_ERROR = 6,
        }
        
    }
}
