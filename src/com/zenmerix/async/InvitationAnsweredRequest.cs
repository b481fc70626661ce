/*
 * Defines a two-field protobuf-net message holding the game's id and the answering Player, both
 * optional.
 */
namespace com.zenmerix.async
{
    /// <summary>
    /// Tells the inviter that the player invited to a game answered.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InvitationAnsweredRequest")]
    public class InvitationAnsweredRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left off the wire when 0, so a receiver cannot tell game 0 from a message that named no
        /// game.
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
        /// Null by default, and a null invitee is not written, so readers must check it before use.
        /// </summary>
        private Player _invitee = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invitee", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Player invitee
        {
            get { return _invitee; }
            set { _invitee = value; }
        }
        /// <summary>
        /// Keeps any undeclared wire fields so they are written back on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
