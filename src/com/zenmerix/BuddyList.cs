/*
 * Wraps a repeated Buddy field so a whole list travels as one protobuf-net message; the list has
 * no setter, so deserializing appends to the existing instance and callers edit it in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"BuddyList")]
	public class BuddyList : IExtensible
	{
		private readonly List<Buddy> _buddy = new List<Buddy>();
		[ProtoMember(1, Name = @"buddy", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Buddy> buddy
		{
			get { return _buddy; }
		}


		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
