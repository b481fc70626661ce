// Part of the Node Editor Framework replacement: the game's nodes override Node.NodeGUI, which is
// protected internal; overriding it as such from another assembly needs this assembly's internals.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game")]
