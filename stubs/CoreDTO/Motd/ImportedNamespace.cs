// Stand-in for the online service's message-of-the-day DTOs (namespace CoreDTO.Motd). GameManager.cs imports this namespace but uses
// none of its types; this empty class only lets the import resolve.
namespace CoreDTO.Motd
{
    internal static class ImportedNamespace
    {
    }
}
