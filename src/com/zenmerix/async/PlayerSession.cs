/*
 * Groups a nested Player, a long session number and a nested ContactLists as a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"PlayerSession")]
	public class PlayerSession : IExtensible
	{
		private IExtension extensionObject;
		
		private Player _player = default(Player);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		/// <summary>
		/// A long with TwosComplement encodes as a varint: small positive values are short and any
		/// negative value takes ten bytes. 0 is the default and is left out.
		/// </summary>
		private long _session = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long session
		{
			get { return _session; }
			set { _session = value; }
		}
		/// <summary>
		/// Null unless set. When present it nests a ContactLists, which in turn nests two
		/// ContactList messages.
		/// </summary>
		private ContactLists _contacts = default(ContactLists);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"contacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ContactLists contacts
		{
			get { return _contacts; }
			set { _contacts = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
