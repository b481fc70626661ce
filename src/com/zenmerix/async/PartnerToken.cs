/*
 * Holds three strings, partnerId, partnerUserId and sessionToken, at fields 1 to 3 of a protobuf
 * message; Credentials embeds it as its partner_token.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"PartnerToken")]
	public class PartnerToken : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Each string starts as empty rather than null, and an empty value is not written. Reading
		/// an empty message therefore yields three empty strings.
		/// </summary>
		private string _partnerId = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"partnerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string partnerId
		{
			get { return _partnerId; }
			set { _partnerId = value; }
		}
		private string _partnerUserId = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"partnerUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string partnerUserId
		{
			get { return _partnerUserId; }
			set { _partnerUserId = value; }
		}
		/// <summary>
		/// Encoded like the other strings, as UTF-8 bytes in the message body.
		/// </summary>
		private string _sessionToken = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sessionToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sessionToken
		{
			get { return _sessionToken; }
			set { _sessionToken = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
