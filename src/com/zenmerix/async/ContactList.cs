/*
 * Wraps a list of int contact ids as a protobuf message whose field 1 repeats once per entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"ContactList")]
	public class ContactList : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// The list is created once and has no setter, so deserialization appends into this
		/// instance. An empty list writes nothing and reads back empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _contact = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// IsPacked false writes each id with its own tag, and TwosComplement makes any negative id
		/// take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsPacked = false, Name=@"contact", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> contact
		{
			get { return _contact; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
