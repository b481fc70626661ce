/*
 * Reports updated user data for a player in a game with game_id (tag 1), user_data bytes (tag 2)
 * and player_id (tag 3), the same layout as UpdateUserDataRequest, so code that copies one into
 * the other needs no tag changes.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDataUpdatedRequest")]
    public class UserDataUpdatedRequest : global::ProtoBuf.IExtensible
    {
        private long _game_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        /// <summary>
        /// Length-delimited bytes passed through without inspection; a null array is omitted, while
        /// an empty one is written as a zero-length field.
        /// </summary>
        private byte[] _user_data = default(byte[]);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] user_data
        {
            get { return _user_data; }
            set { _user_data = value; }
        }
        /// <summary>
        /// Varint under tag 3; a player_id of 0 is treated as unset and omitted.
        /// </summary>
        private int _player_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
