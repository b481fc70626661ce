/*
 * A message of four int counters on tags 1–4: hosted games, players, connected players and
 * quickplay-connected players. Each counter defaults to 0, and a counter at 0 is not written, so
 * an all-zero message serializes to an empty body. A reader fills each missing counter with 0 from
 * its initializer. The quickplay counter is marked Obsolete but still round-trips on tag 4.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="ServerStatisticsRequest")]
    public class ServerStatisticsRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The counters are TwosComplement varints: a value below 128 takes one byte, so 100 takes
        /// one byte and 300 takes two.
        /// </summary>
        private int _hosted_games = 0;
        private int _players = 0;
        private int _connected_players = 0;
        private int _quickplay_connected_players = 0;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="hosted_games", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int hosted_games {
            get { return _hosted_games; }
            set { _hosted_games = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="players", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int players {
            get { return _players; }
            set { _players = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="connected_players", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int connected_players {
            get { return _connected_players; }
            set { _connected_players = value; }
        }

        /// <summary>
        /// Obsolete affects only C# callers; values still travel on tag 4. Reusing tag 4 for a
        /// different field would clash with peers that still send this counter.
        /// </summary>
        [global::System.Obsolete()]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="quickplay_connected_players", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int quickplay_connected_players {
            get { return _quickplay_connected_players; }
            set { _quickplay_connected_players = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
