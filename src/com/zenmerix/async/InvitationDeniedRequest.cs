/*
 * Wraps a single Invitation at field 1 as a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"InvitationDeniedRequest")]
	public class InvitationDeniedRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Null unless assigned. A null invitation adds no bytes, and a reader of such a message
		/// sees null, not an empty Invitation.
		/// </summary>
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
