/*
 * Holds a network endpoint as a protobuf message: an optional host string at field 1 and an
 * optional int port at field 2. A slot keeps unknown fields, so a message read and written again
 * does not lose them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"Address")]
	public class Address : IExtensible
	{
		private IExtension extensionObject;
		
		private string _host = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"host", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string host
		{
			get { return _host; }
			set { _host = value; }
		}
		private int _port = default(int);
		/// <summary>
		/// Port 0 equals the declared default. It is therefore left out of the encoding and reads
		/// back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int port
		{
			get { return _port; }
			set { _port = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
