/*
 * Carries one user_agent string at field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"UserAgentRequest")]
	public class UserAgentRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Starts empty rather than null; an empty value is omitted, and a message without field 1
		/// reads back as empty.
		/// </summary>
		private string _user_agent = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_agent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_agent
		{
			get { return _user_agent; }
			set { _user_agent = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
