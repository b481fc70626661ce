/*
 * A message that lists friends as int ids and carries a game configuration plus three opaque byte
 * arrays: user data, initial state and initial summary data. turn_timeout is marked Obsolete, so
 * C# code that uses it gets a warning at build time, but it still serializes on tag 2. Unset
 * sub-messages and arrays stay null and are not written.
 */
namespace com.zenmerix.@async {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="EngageGameWithFriendsRequest")]
    public class EngageGameWithFriendsRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Repeated tag 1 is written unpacked, one varint entry per id. The list instance is reused
        /// on read, so incoming ids are appended to it and it is never null.
        /// </summary>
        private readonly List<int> _friends = new List<int>();
        private int _turn_timeout = 0;
        private GameConfiguration _configuration = null;
        /// <summary>
        /// Byte arrays are written length-prefixed, exactly as given. Null means absent and is not
        /// written. The property returns the array reference itself, so a caller that changes the
        /// array changes the message.
        /// </summary>
        private byte[] _user_data = null;
        private byte[] _initial_state = null;
        private byte[] _initial_summary_data = null;

        [global::ProtoBuf.ProtoMember(1, Name="friends", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> friends {
            get { return _friends; }
        }

        /// <summary>
        /// Obsolete affects only C# callers. A nonzero value set here is still written on tag 2, so
        /// peers that read tag 2 keep receiving it.
        /// </summary>
        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="turn_timeout", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int turn_timeout {
            get { return _turn_timeout; }
            set { _turn_timeout = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="configuration", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameConfiguration configuration {
            get { return _configuration; }
            set { _configuration = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="user_data", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] user_data {
            get { return _user_data; }
            set { _user_data = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="initial_state", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] initial_state {
            get { return _initial_state; }
            set { _initial_state = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="initial_summary_data", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] initial_summary_data {
            get { return _initial_summary_data; }
            set { _initial_summary_data = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
