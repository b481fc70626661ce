/*
 * A message carrying three active fields: the local player's id, an inviter id and a GameDetails
 * sub-message. It also has four Obsolete fields (game_id, players, automatch_data,
 * automatch_originals) that still serialize on tags 1, 2, 5 and 6. Scalars default to 0 and
 * sub-messages to null, and values at those defaults are not written. The two repeated fields use
 * fixed, read-only lists that protobuf-net fills by appending.
 */
namespace com.zenmerix.@async {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="GameCreatedRequest")]
    public class GameCreatedRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Initialized with the int literal 0 while DefaultValue uses default(long). Both are zero,
        /// so a game_id of 0 is still omitted on write.
        /// </summary>
        private long _game_id = 0;
        /// <summary>
        /// Never null, even when tag 2 is absent. Because it is Obsolete, using it from C# gives a
        /// build-time warning, but the list still round-trips.
        /// </summary>
        private readonly List<Player> _players = new List<Player>();
        private int _local_player_id = 0;
        /// <summary>
        /// An inviter of 0 equals DefaultValue and is not written. A reader therefore cannot tell
        /// an absent inviter from an inviter id of 0.
        /// </summary>
        private int _invited_by = 0;
        private AutomatchGameData _automatch_data = null;
        /// <summary>
        /// Each AutomatchGameData is written as its own length-prefixed tag-6 entry, in list order,
        /// and appending on read keeps that order.
        /// </summary>
        private readonly List<AutomatchGameData> _automatch_originals = new List<AutomatchGameData>();
        private GameDetails _details = null;

        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="game_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id {
            get { return _game_id; }
            set { _game_id = value; }
        }

        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(2, Name="players", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public List<Player> players {
            get { return _players; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="local_player_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int local_player_id {
            get { return _local_player_id; }
            set { _local_player_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="invited_by", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int invited_by {
            get { return _invited_by; }
            set { _invited_by = value; }
        }

        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="automatch_data", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutomatchGameData automatch_data {
            get { return _automatch_data; }
            set { _automatch_data = value; }
        }

        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(6, Name="automatch_originals", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public List<AutomatchGameData> automatch_originals {
            get { return _automatch_originals; }
        }

        /// <summary>
        /// The only sub-message field not marked Obsolete. It is null when the sender omits tag 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="details", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameDetails details {
            get { return _details; }
            set { _details = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
