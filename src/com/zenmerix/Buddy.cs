/*
 * Represents one buddy entry as a protobuf-net message, carried in lists by BuddyList. The two ids
 * are required tags, written on every serialization even when zero; the other fields are optional
 * and omitted whenever they equal the default declared on each.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.zenmerix
{
	[Serializable, ProtoContract(Name = @"Buddy")]
	public class Buddy : IExtensible
	{
		private int _id;
		/// <summary>
		/// Plain varint encoding, so a negative id costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _buddy_id;
		[ProtoMember(2, IsRequired = true, Name = @"buddy_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int buddy_id
		{
			get { return _buddy_id; }
			set { _buddy_id = value; }
		}

		/// <summary>
		/// The initializer must stay equal to the DefaultValue: an unwritten field is never
		/// assigned on read, so the object keeps its initializer value.
		/// </summary>
		private long _last_activity = default(long);
		[ProtoMember(3, IsRequired = false, Name = @"last_activity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long last_activity
		{
			get { return _last_activity; }
			set { _last_activity = value; }
		}

		private int _status = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}

		private string _other = "";
		[ProtoMember(5, IsRequired = false, Name = @"other", DataFormat = ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string other
		{
			get { return _other; }
			set { _other = value; }
		}

		private string _login = "";
		[ProtoMember(6, IsRequired = false, Name = @"login", DataFormat = ProtoBuf.DataFormat.Default)]
			[DefaultValue("")]
		public string login
		{
			get { return _login; }
			set { _login = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
