/*
 * Carries one required long timestamp as a protobuf message.
 */
using System;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"PingRequest")]
	public class PingRequest : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when 0; the unit and clock of the value come from
		/// whoever sets it.
		/// </summary>
		private long _timestamp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
