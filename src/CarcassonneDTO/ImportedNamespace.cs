// MeepleData.cs imports the game's CarcassonneDTO namespace but uses none of its types; this empty
// class only lets the import resolve.
namespace CarcassonneDTO
{
    internal static class ImportedNamespace
    {
    }
}
