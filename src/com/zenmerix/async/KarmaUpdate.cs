/*
 * A message reporting a karma change for one player. It holds a player id, an old value and a new
 * value on tags 1–3, each an int varint that defaults to 0.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="KarmaUpdate")]
    public class KarmaUpdate : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private int _player_id = 0;
        /// <summary>
        /// A karma of 0 is not written, and the reader gets 0 back from the initializer. For
        /// example, player 7 going from old 0 to new 5 sends only tags 1 and 3, and the reader
        /// still sees old_karma 0.
        /// </summary>
        private int _old_karma = 0;
        private int _new_karma = 0;

        /// <summary>
        /// Uses TwosComplement, so a negative value is written as a ten-byte varint rather than
        /// being zigzag-compressed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="player_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int player_id {
            get { return _player_id; }
            set { _player_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="old_karma", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int old_karma {
            get { return _old_karma; }
            set { _old_karma = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="new_karma", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int new_karma {
            get { return _new_karma; }
            set { _new_karma = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
