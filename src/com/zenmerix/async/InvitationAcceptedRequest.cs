/*
 * Carries a nested Invitation, an int table_id and a password string at fields 1 to 3 of a
 * protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"InvitationAcceptedRequest")]
	public class InvitationAcceptedRequest : IExtensible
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
		/// <summary>
		/// 0 is the default and is not transmitted, so table 0 and a missing table_id decode alike.
		/// </summary>
		private int _table_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}
		/// <summary>
		/// Empty string is the default, so an empty password and a missing one decode the same way.
		/// </summary>
		private string _password = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// Lets protobuf-net keep fields this class does not declare, so they survive being read
		/// and written again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
