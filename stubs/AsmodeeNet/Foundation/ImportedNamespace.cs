// Stand-in for the sign-in SDK's foundation (namespace AsmodeeNet.Foundation). DebugDTO.cs imports this namespace but uses
// none of its types; this empty class only lets the import resolve.
namespace AsmodeeNet.Foundation
{
    internal static class ImportedNamespace
    {
    }
}
