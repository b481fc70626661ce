/*
 * Groups two nested ContactList messages, buddies at field 1 and ignores at field 2. Either may be
 * null, and a null list is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"ContactLists")]
	public class ContactLists : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Starts null, so code reading a decoded message must check buddies for null before using
		/// its contact list.
		/// </summary>
		private ContactList _buddies = default(ContactList);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buddies", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ContactList buddies
		{
			get { return _buddies; }
			set { _buddies = value; }
		}
		/// <summary>
		/// Follows the same null rule as buddies.
		/// </summary>
		private ContactList _ignores = default(ContactList);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ignores", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ContactList ignores
		{
			get { return _ignores; }
			set { _ignores = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
