/*
 * Wraps a single nested Player at field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"RematchInvitationRequest")]
	public class RematchInvitationRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Starts null; a null player is not written, and reading a message without field 1 leaves
		/// it null.
		/// </summary>
		private Player _player = default(Player);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
