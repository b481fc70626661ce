/*
 * A message whose only field is an optional DeviceType on tag 1. Its layout matches
 * AsyncDeviceUnlinkedRequest exactly, so the two encode to identical bytes and can only be told
 * apart by whatever carries them.
 */
namespace com.zenmerix.@async {
    using System;
    using System.ComponentModel;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="AsyncUnlinkDeviceRequest")]
    public class AsyncUnlinkDeviceRequest : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private com.zenmerix.game.push.DeviceType _device = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="device", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.zenmerix.game.push.DeviceType device {
            get { return _device; }
            set { _device = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
