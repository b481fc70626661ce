/*
 * Carries the observable game list as one opaque byte array under tag 1 of a protobuf-net message;
 * the class does not parse or check its contents.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObservableGameListRequest")]
    public class ObservableGameListRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a length-delimited bytes field and read back as a new array; a null array is
        /// omitted, while an empty array is a value distinct from null.
        /// </summary>
        private byte[] _game_list = default(byte[]);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] game_list
        {
            get { return _game_list; }
            set { _game_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
