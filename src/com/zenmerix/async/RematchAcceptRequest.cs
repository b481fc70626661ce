/*
 * Carries a nested RematchData message at field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"RematchAcceptRequest")]
	public class RematchAcceptRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Null unless assigned; a null value is skipped when writing and stays null after reading.
		/// </summary>
		private RematchData _data = default(RematchData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RematchData data
		{
			get { return _data; }
			set { _data = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
