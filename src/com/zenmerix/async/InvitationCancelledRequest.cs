/*
 * Carries one nested Invitation at field 1 as a protobuf message. It is null by default, not
 * written when null, and stays null after reading a message that lacks it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"InvitationCancelledRequest")]
	public class InvitationCancelledRequest : IExtensible
	{
		private IExtension extensionObject;
		
		private Invitation _invitation = default(Invitation);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invitation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Invitation invitation
		{
			get { return _invitation; }
			set { _invitation = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
