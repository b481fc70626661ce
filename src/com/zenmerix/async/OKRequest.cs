/*
 * Carries session setup values as a protobuf message: resumable_game and can_create_table flags, a
 * protocol_version number, a nested Player and a max_trial_games count. The fields use tags 1, 2,
 * 3, 7 and 8, and each is optional.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"OKRequest")]
	public class OKRequest : IExtensible
	{
		private IExtension extensionObject;

		/// <summary>
		/// False is the default, so only a true value of either flag is written.
		/// </summary>
		private bool _resumable_game = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resumable_game", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool resumable_game
		{
			get { return _resumable_game; }
			set { _resumable_game = value; }
		}
		private bool _can_create_table = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"can_create_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool can_create_table
		{
			get { return _can_create_table; }
			set { _can_create_table = value; }
		}
		/// <summary>
		/// Version 0 equals the default and is not written, so a peer that omits the field and one
		/// that sends 0 look the same.
		/// </summary>
		private int _protocol_version = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"protocol_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int protocol_version
		{
			get { return _protocol_version; }
			set { _protocol_version = value; }
		}
		/// <summary>
		/// Uses tag 7, and max_trial_games uses 8; tags 4 to 6 are not declared here. A field a
		/// peer sends under those tags is kept in the extension slot rather than dropped.
		/// </summary>
		private Player _player = default(Player);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		/// <summary>
		/// A count of 0 is the default and is left out of the encoding.
		/// </summary>
		private int _max_trial_games = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"max_trial_games", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_trial_games
		{
			get { return _max_trial_games; }
			set { _max_trial_games = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
