/*
 * A message that names a game by a 64-bit id on tag 1 and a player by a Player sub-message on tag
 * 2.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="PlayerJoinedRequest")]
    public class PlayerJoinedRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// A game id of 0 equals DefaultValue and is omitted, so a reader sees 0 whether the sender
        /// wrote 0 or left the field out.
        /// </summary>
        private long _game_id = default(long);
        /// <summary>
        /// Null when tag 2 is absent. If tag 2 appears more than once, protobuf-net merges the
        /// occurrences into a single Player instance.
        /// </summary>
        private Player _player = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="game_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id {
            get { return _game_id; }
            set { _game_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="player", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Player player {
            get { return _player; }
            set { _player = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
