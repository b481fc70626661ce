/*
 * Wraps a byte payload with a required int serializerId and an optional payloadManifest byte array
 * as a protobuf message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"EmbeddedPayload")]
	public class EmbeddedPayload : IExtensible
	{
		private int _serializerId;
		private byte[] _payload;
		private byte[] _payloadManifest = null;
		private IExtension extensionObject;
		/// <summary>
		/// IsRequired makes serializerId written even when it is 0, unlike the optional fields in
		/// the other messages here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"serializerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int serializerId
		{
			get { return _serializerId; }
			set { _serializerId = value; }
		}
		/// <summary>
		/// Also marked required, but it has no initializer, so it stays null until assigned.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] payload
		{
			get { return _payload; }
			set { _payload = value; }
		}
		/// <summary>
		/// Null is the default, so an unset manifest adds nothing to the encoded message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"payloadManifest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] payloadManifest
		{
			get { return _payloadManifest; }
			set { _payloadManifest = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
	}

}
