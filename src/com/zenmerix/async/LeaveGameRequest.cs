/*
 * Describes a player leaving as a protobuf message with table_death and kicked flags and a
 * player_id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"LeaveGameRequest")]
	public class LeaveGameRequest : IExtensible
	{
		private IExtension extensionObject;
		
		private bool _table_death = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"table_death", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool table_death
		{
			get { return _table_death; }
			set { _table_death = value; }
		}
		/// <summary>
		/// Defaults to -1 rather than 0, so player 0 is sent explicitly and only -1 is left off.
		/// With TwosComplement, any negative id other than -1 takes ten bytes.
		/// </summary>
		private int _player_id = -1;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(-1)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		/// <summary>
		/// False is the default and is omitted, as with table_death.
		/// </summary>
		private bool _kicked = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"kicked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool kicked
		{
			get { return _kicked; }
			set { _kicked = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
