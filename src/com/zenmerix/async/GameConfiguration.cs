/*
 * Defines the settings message that each StatusReport carries in its configuration field: clock
 * length, rated and private flags, two minimum thresholds and an opaque payload. Every field is
 * optional and reads back as its C# default when absent. protobuf-net writes no field whose value
 * still equals that default.
 */
namespace com.zenmerix.async
{
    /// <summary>
    /// The settings a game was created with. The field numbers are not known from the client and
    /// were chosen here. data is the game's own settings payload, opaque to the protocol, that
    /// GameInfo.ExtractGameData reads.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfiguration")]
    public class GameConfiguration : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, and because DefaultValue is also 0, protobuf-net leaves a 0 timeout off the
        /// wire, so a reader sees zero whether or not one was sent.
        /// </summary>
        private int _timeout = default(int);
        /// <summary>
        /// The player clock, in seconds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        private bool _rated = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool rated
        {
            get { return _rated; }
            set { _rated = value; }
        }
        private int _min_rankscore = default(int);
        /// <summary>
        /// TwosComplement is a plain varint, so a value of -1 takes ten bytes on the wire and 0 is
        /// omitted like the other defaults; min_karma is encoded the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_rankscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int min_rankscore
        {
            get { return _min_rankscore; }
            set { _min_rankscore = value; }
        }
        private int _min_karma = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min_karma", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int min_karma
        {
            get { return _min_karma; }
            set { _min_karma = value; }
        }
        private bool _private = default(bool);
        /// <summary>
        /// The property needs the @ escape because private is a C# keyword; the wire name here
        /// carries no escape.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"private", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool @private
        {
            get { return _private; }
            set { _private = value; }
        }
        /// <summary>
        /// Null until set or read, and a null array is not written, so readers must check for null
        /// before using it.
        /// </summary>
        private byte[] _data = default(byte[]);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// GameMode and Observers declare no named values, so any value held in either can only be
        /// a number cast to the type.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"GameMode")]
        public enum GameMode
        {
        }

        [global::ProtoBuf.ProtoContract(Name=@"Observers")]
        public enum Observers
        {
        }
    }
}
