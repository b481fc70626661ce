/*
 * Describes a protobuf-net message with three optional fields; values equal to their declared
 * defaults are not written, so an id of 0 or an empty string reads back from the initializer
 * rather than from the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.zenmerix
{
	[System.Serializable, ProtoContract(Name = @"Avatar")]
	public class Avatar : IExtensible
	{
		private int _id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _location = "";
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"location", DataFormat = ProtoBuf.DataFormat.Default)]
		public string location
		{
			get { return _location; }
			set { _location = value; }
		}

		private string _image = "";
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"image", DataFormat = ProtoBuf.DataFormat.Default)]
		public string image
		{
			get { return _image; }
			set { _image = value; }
		}

		/// <summary>
		/// Keeps fields with unknown tags read from the wire so that they are written back out when
		/// this object is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
