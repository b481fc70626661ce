// Stand-in for the outside library whose namespace is SBP. Region.cs imports this namespace but uses
// none of its types; this empty class only lets the import resolve.
namespace SBP
{
    internal static class ImportedNamespace
    {
    }
}
