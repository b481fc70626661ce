/*
 * Reports the end of a match as a protobuf message carrying a nested GameOutcome, a
 * max_trial_games count and a variant string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"EndMatchRequest")]
	public class EndMatchRequest : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Uses tag 5 while the other fields use 2 and 3. The tag, not the member order, identifies
		/// the field on the wire, so renumbering breaks compatibility with existing peers.
		/// </summary>
		private GameOutcome _outcome = default(GameOutcome);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"outcome", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public GameOutcome outcome
		{
			get { return _outcome; }
			set { _outcome = value; }
		}
		/// <summary>
		/// A count of 0 is the default and is not sent, so 0 and an absent field decode
		/// identically.
		/// </summary>
		private int _max_trial_games = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_trial_games", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_trial_games
		{
			get { return _max_trial_games; }
			set { _max_trial_games = value; }
		}
		private string _variant = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"variant", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string variant
		{
			get { return _variant; }
			set { _variant = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
