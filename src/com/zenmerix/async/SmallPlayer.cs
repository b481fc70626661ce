/*
 * Describes a player in compact form as seven optional protobuf-net fields: the w_w_w_id, a name,
 * karma, rank_score, rank, nb_games and language, and implements IPlayer. Each field starts at the
 * value its DefaultValue attribute names, so protobuf-net writes only fields that were changed
 * from that value and a reader fills in the rest. A fresh SmallPlayer therefore encodes to an
 * empty body, and a zero karma, rank or game count cannot be told apart from an absent one.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmallPlayer")]
    public class SmallPlayer : global::ProtoBuf.IExtensible, IPlayer
    {
        /// <summary>
        /// Varint under tag 1; 0 is its DefaultValue, so an unset id is left out rather than
        /// written as 0.
        /// </summary>
        private int _w_w_w_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"w_w_w_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int w_w_w_id
        {
            get { return _w_w_w_id; }
            set { _w_w_w_id = value; }
        }
        /// <summary>
        /// Initialized to the same string its DefaultValue names, so an unset name is not written
        /// and a reader that finds no tag 2 gets that string back rather than null.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _karma = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"karma", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int karma
        {
            get { return _karma; }
            set { _karma = value; }
        }
        /// <summary>
        /// Held as a double beside the integer rank under tag 5; 0.0 matches its DefaultValue and
        /// is omitted.
        /// </summary>
        private double _rank_score = default(double);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double rank_score
        {
            get { return _rank_score; }
            set { _rank_score = value; }
        }
        /// <summary>
        /// Varint under tag 5; unlike rank_score, only whole numbers are kept here.
        /// </summary>
        private int _rank = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _nb_games = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nb_games", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nb_games
        {
            get { return _nb_games; }
            set { _nb_games = value; }
        }
        /// <summary>
        /// Stored as a plain int with no enum attached, so any integer passes through unchanged; 0
        /// is omitted like the other ints.
        /// </summary>
        private int _language = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int language
        {
            get { return _language; }
            set { _language = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
