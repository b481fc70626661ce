/*
 * Pairs an int recipient with a nested GameData message as a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"InitiateInvitationRequest")]
	public class InitiateInvitationRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Recipient 0 is the default; it is not written and reads back as 0.
		/// </summary>
		private int _recipient = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recipient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recipient
		{
			get { return _recipient; }
			set { _recipient = value; }
		}
		/// <summary>
		/// Null unless set. A null game_data is skipped when serializing and stays null after
		/// reading a message without field 2.
		/// </summary>
		private GameData _game_data = default(GameData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public GameData game_data
		{
			get { return _game_data; }
			set { _game_data = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
