/*
 * Wraps a single optional nested GameOutcome; a null outcome writes nothing and reads back as
 * null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"GameData")]
	public class GameData : IExtensible
	{
		private GameOutcome _last_game_outcome = null;
		[ProtoMember(1, IsRequired = false, Name=@"last_game_outcome", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public GameOutcome last_game_outcome
		{
			get { return _last_game_outcome; }
			set { _last_game_outcome = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
