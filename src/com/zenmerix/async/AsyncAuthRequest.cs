/*
 * A message with seven optional fields on tags 1–7: name and pass strings, a partner token, a user
 * agent, a session, a game type string and a device. protobuf-net does not write a field whose
 * value equals its DefaultValue. A field missing on input keeps the value from its initializer.
 * The nested UserAgent message holds two strings. Fields the class does not map are stored in the
 * extension object, so they survive reserialization.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AsyncAuthRequest")]
    public class AsyncAuthRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Holds wire fields that no property maps. It is created lazily through
        /// GetExtensionObject, so reserializing keeps them instead of dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as an empty string rather than null, so a message without tag 1 reads back as "".
        /// Because "" also matches DefaultValue, an empty name is not written.
        /// </summary>
        private string _name = "";
        private string _pass = "";
        private PartnerToken _partner_token = null;
        private AsyncAuthRequest.UserAgent _user_agent = null;
        private Session _session = null;
        /// <summary>
        /// Initialized to "SW", so a message without tag 6 reads back as "SW". DefaultValue is also
        /// "SW", so that value is never written, and a reader cannot tell an explicit "SW" from an
        /// absent field.
        /// </summary>
        private string _game_type = "SW";
        private com.zenmerix.game.push.DeviceType _device = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="pass", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pass {
            get { return _pass; }
            set { _pass = value; }
        }

        /// <summary>
        /// Sub-message fields start as null, and protobuf-net does not write a null reference. If
        /// tag 3 is absent on input the property stays null, so callers must check for null before
        /// using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="partner_token", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PartnerToken partner_token {
            get { return _partner_token; }
            set { _partner_token = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="user_agent", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AsyncAuthRequest.UserAgent user_agent {
            get { return _user_agent; }
            set { _user_agent = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="session", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Session session {
            get { return _session; }
            set { _session = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="game_type", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("SW")]
        public string game_type {
            get { return _game_type; }
            set { _game_type = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="device", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.zenmerix.game.push.DeviceType device {
            get { return _device; }
            set { _device = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls to reach unmapped data. With
        /// createIfMissing false it returns null when no extension object exists yet, which avoids
        /// allocating one for messages that carry no unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// A separate message contract with two optional strings. Its tags 1 and 2 are numbered
        /// within UserAgent and do not clash with tags 1 and 2 of the outer message.
        /// </summary>
        [global::System.Serializable()]
        [global::ProtoBuf.ProtoContract(Name="UserAgent")]
        public class UserAgent : global::ProtoBuf.IExtensible {
            private global::ProtoBuf.IExtension extensionObject;
            private string _user_agent = "";
            private string _full_user_agent = "";

            [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="user_agent", DataFormat=global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string user_agent {
                get { return _user_agent; }
                set { _user_agent = value; }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="full_user_agent", DataFormat=global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string full_user_agent {
                get { return _full_user_agent; }
                set { _full_user_agent = value; }
            }

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
