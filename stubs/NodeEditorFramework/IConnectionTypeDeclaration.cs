// Replacement for the Node Editor Framework's IConnectionTypeDeclaration: declares a connection
// type; ports name it by its Identifier.
using System;
using UnityEngine;

namespace NodeEditorFramework
{
    public interface IConnectionTypeDeclaration
    {
        string Identifier { get; }
        Type Type { get; }
        Color Color { get; }
        string InKnobTex { get; }
        string OutKnobTex { get; }
    }
}
