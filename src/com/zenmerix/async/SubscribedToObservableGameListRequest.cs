/*
 * Reports with one bool under tag 1 whether the observable game list subscription is in place, in
 * the same single-field layout as SubscribeToObservableGameListRequest.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace com.zenmerix.async
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubscribedToObservableGameListRequest")]
    public class SubscribedToObservableGameListRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted when false, so an empty message body reads back as not subscribed.
        /// </summary>
        private bool _subscribed = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"subscribed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool subscribed
        {
            get { return _subscribed; }
            set { _subscribed = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021
