/*
 * Declares no fields of its own, so every field read from the wire is kept only in the extension
 * object and written back unchanged.
 */
using System;
using ProtoBuf;

namespace com.zenmerix
{
	[System.Serializable, ProtoContract(Name = @"PlayerPreferences")]
	public class PlayerPreferences : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
