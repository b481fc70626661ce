// Stand-in for the FullSerializer JSON library (namespace FullSerializer). CarcAgent.cs imports this namespace but uses
// none of its types; this empty class only lets the import resolve.
namespace FullSerializer
{
    internal static class ImportedNamespace
    {
    }
}
