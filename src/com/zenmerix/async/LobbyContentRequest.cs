/*
 * Declares no fields and encodes as an empty protobuf message; only unknown fields kept in the
 * extension slot travel with it.
 */
using System;
using ProtoBuf;

namespace com.zenmerix.async
{
	[Serializable]
    [ProtoContractAttribute(Name=@"LobbyContentRequest")]
	public class LobbyContentRequest : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
