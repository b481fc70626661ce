/*
 * Has no declared fields and encodes as an empty protobuf message, so it carries meaning only by
 * its type.
 */
using System;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"RefreshRightsRequest")]
	public class RefreshRightsRequest : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
