/*
 * Wraps one Invitation, named invitation_details, at field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"InvitationRequest")]
	public class InvitationRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Starts null; it is written only when set, and a message that omits field 1 leaves it
		/// null after reading.
		/// </summary>
		private Invitation _invitation_details = default(Invitation);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invitation_details", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Invitation invitation_details
		{
			get { return _invitation_details; }
			set { _invitation_details = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
