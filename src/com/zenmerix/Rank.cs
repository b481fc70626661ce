/*
 * Holds one named ranking entry of a Player as a protobuf-net message; all fields are optional and
 * are not written when they equal their defaults.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"Rank")]
	public class Rank : IExtensible
	{
		private int _rank = 1;
		[DefaultValue(1)]
		[ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		/// <summary>
		/// Defaults to 1500, not 0: a message without tag 2 reads back with rank_score 1500, and a
		/// score of exactly 1500 is never written. The initializer and the DefaultValue must change
		/// together to keep that round trip.
		/// </summary>
		private float _rank_score = 1500F;
		[DefaultValue(1500f)]
		[ProtoMember(2, IsRequired = false, Name = @"rank_score", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float rank_score
		{
			get { return _rank_score; }
			set { _rank_score = value; }
		}

		private string _name = "";
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _nb_games = 0;
		[DefaultValue(0)]
		[ProtoMember(4, IsRequired = false, Name = @"nb_games", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int nb_games
		{
			get { return _nb_games; }
			set { _nb_games = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
