/*
 * Describes a client as a protobuf-net message with a required id, an optional nested Player and a
 * lurking flag.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"Client")]
	public class Client : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// When null, tag 2 is omitted entirely, and on read it stays null unless tag 2 is present,
		/// so callers must check it before use.
		/// </summary>
		private Player _player = null;
		[ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		private bool _is_lurking = false;
		[ProtoMember(3, IsRequired = false, Name = @"is_lurking", DataFormat = ProtoBuf.DataFormat.Default)]
			[DefaultValue(false)]
		public bool is_lurking
		{
			get { return _is_lurking; }
			set { _is_lurking = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
