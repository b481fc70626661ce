/*
 * Carries an int table_id, a password string and a nested GameData at fields 1 to 3 of a protobuf
 * message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"RematchAcceptedRequest")]
	public class RematchAcceptedRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// 0 is the default and is not sent, so table 0 and a missing id decode alike.
		/// </summary>
		private int _table_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}
		/// <summary>
		/// Empty is the default, so an empty password is omitted and reads back as empty, not null.
		/// </summary>
		private string _password = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		/// <summary>
		/// Null unless set; it is written as a nested GameData only when present.
		/// </summary>
		private GameData _game_data = default(GameData);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
