/*
 * Signals that user data for a game must be updated, carrying the game_id under tag 1 and a
 * PushContext from com.zenmerix.game.push under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDataUpdateRequiredRequest")]
    public class UserDataUpdateRequiredRequest : global::ProtoBuf.IExtensible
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
        /// Nested message from the com.zenmerix.game.push namespace, encoded inside tag 2; it is
        /// null until set or read, and null is not written.
        /// </summary>
        private com.zenmerix.game.push.PushContext _context = default(com.zenmerix.game.push.PushContext);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(com.zenmerix.game.push.PushContext))]
        public com.zenmerix.game.push.PushContext context
        {
            get { return _context; }
            set { _context = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
