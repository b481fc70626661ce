/*
 * Bundles login data as a protobuf message: name and pass strings at fields 1 and 2, and an
 * optional nested PartnerToken at field 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"Credentials")]
	public class Credentials : IExtensible
	{
		private IExtension extensionObject;
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Empty string is the default and is not written, so on the receiving side an empty pass
		/// cannot be told apart from a missing one.
		/// </summary>
		private string _pass = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		/// <summary>
		/// Null unless set. When present it is written as a nested PartnerToken message; when null
		/// it is skipped.
		/// </summary>
		private PartnerToken _partner_token = default(PartnerToken);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"partner_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PartnerToken partner_token
		{
			get { return _partner_token; }
			set { _partner_token = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
