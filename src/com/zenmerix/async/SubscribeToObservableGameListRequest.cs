/*
 * Carries one bool under tag 1 to ask for a subscription to the observable game list to be
 * switched on or off.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubscribeToObservableGameListRequest")]
    public class SubscribeToObservableGameListRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// False is its DefaultValue and is omitted, so a request with subscribe set to false
        /// encodes to an empty body and reads back as false.
        /// </summary>
        private bool _subscribe = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"subscribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool subscribe
        {
            get { return _subscribe; }
            set { _subscribe = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
