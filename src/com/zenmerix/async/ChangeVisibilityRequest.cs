/*
 * Carries one optional visible flag as a protobuf message. False matches the default and is not
 * written, so an absent field and an explicit false decode the same way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"ChangeVisibilityRequest")]
	public class ChangeVisibilityRequest : IExtensible
	{
		private IExtension extensionObject;
		
		private bool _visible = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"visible", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
