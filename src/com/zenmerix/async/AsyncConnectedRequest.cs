/*
 * A message carrying a session, a player and a list of player achievements on tags 1–3. Each field
 * is optional, and unmapped fields go to the extension object.
 */
namespace com.zenmerix.@async {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AsyncConnectedRequest")]
    public class AsyncConnectedRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private Session _session = null;
        private Player _player = null;
        /// <summary>
        /// A read-only list with no setter. When tag 3 repeats, protobuf-net appends each decoded
        /// PlayerAchievement to this same instance. The list is therefore never null, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<PlayerAchievement> _achievements = new List<PlayerAchievement>();

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="session", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Session session {
            get { return _session; }
            set { _session = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="player", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Player player {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// A repeated field has no DefaultValue or IsRequired. Each element is written as its own
        /// length-prefixed tag-3 entry, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="achievements", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public List<PlayerAchievement> achievements {
            get { return _achievements; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
