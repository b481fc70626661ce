/*
 * Names one player by int id as a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"KickRequest")]
	public class KickRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Id 0 equals the default and is not written, so a message for player 0 carries no field
		/// at all.
		/// </summary>
		private int _player_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
