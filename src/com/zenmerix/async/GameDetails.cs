/*
 * Bundles a game's id, its players, a GameConfiguration, a marked-obsolete byte blob and
 * per-player PlayerPregameData into one protobuf-net message that also implements IGameDetails.
 * Scalar and single-message fields use setters, while the two repeated fields are fixed lists that
 * deserialization appends to. The disabled CS0612 warning covers uses of the data member below,
 * which carries an Obsolete attribute.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameDetails")]
    public class GameDetails : global::ProtoBuf.IExtensible, IGameDetails
    {
        /// <summary>
        /// A varint that is skipped on write when it is 0, its DefaultValue.
        /// </summary>
        private long _game_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        /// <summary>
        /// Repeated Player entries under tag 2; the readonly list is never replaced, so decoding
        /// into an instance that already has players adds to them rather than clearing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Player> _players = new global::System.Collections.Generic.List<Player>();
        [global::ProtoBuf.ProtoMember(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Player> players
        {
            get { return _players; }
        }

        private GameConfiguration _configuration = default(GameConfiguration);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"configuration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(GameConfiguration))]
        public GameConfiguration configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }
        /// <summary>
        /// Marked Obsolete but still mapped to tag 4, so bytes arriving under that tag still land
        /// here; null is omitted on write.
        /// </summary>
        private byte[] _data = default(byte[]);
        [global::System.Obsolete]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Repeated PlayerPregameData under tag 5, filled with Add like players; an empty list adds
        /// nothing to the encoded message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerPregameData> _user_data = new global::System.Collections.Generic.List<PlayerPregameData>();
        [global::ProtoBuf.ProtoMember(5, Name=@"user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerPregameData> user_data
        {
            get { return _user_data; }
        }

        /// <summary>
        /// Keeps any fields with tags other than 1 to 5, so a GameDetails read and written again
        /// does not lose them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
