/*
 * Holds a steam_id string at field 1 of a protobuf message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"SteamPlayer")]
	public class SteamPlayer : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Kept as text, not a number. Empty is the default and is not written, so an unset id
		/// reads back as empty.
		/// </summary>
		private string _steam_id = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"steam_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string steam_id
		{
			get { return _steam_id; }
			set { _steam_id = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
