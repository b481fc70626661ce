/*
 * Carries a single int table_id as a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"HotswapTableRequest")]
	public class HotswapTableRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Table id 0 equals the default and is omitted from the encoding, so a receiver cannot
		/// tell id 0 from no id.
		/// </summary>
		private int _table_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
