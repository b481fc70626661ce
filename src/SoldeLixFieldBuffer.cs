using ProtoBuf;

/// <summary>
/// Holds the raw fields of one message while SoldeLix hands it to or from the runtime model
/// (SoldeLix.Dispatch.cs).
/// </summary>
internal sealed class SoldeLixFieldBuffer : IExtensible
{
    private IExtension m_Extension;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref m_Extension, createIfMissing);
    }
}
