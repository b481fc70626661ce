// Stand-in for the sign-in SDK's user services (namespace AsmodeeNet.User). MatchmakingLobbyScreen.cs imports this namespace but uses
// none of its types; this empty class only lets the import resolve.
namespace AsmodeeNet.User
{
    internal static class ImportedNamespace
    {
    }
}
