// Replacement for the Node Editor Framework's standard "Int" connection type, which the AI
// graph's variable ports use.
using System;
using UnityEngine;

namespace NodeEditorFramework.Standard
{
    public class IntType : IConnectionTypeDeclaration
    {
        public string Identifier { get { return "Int"; } }

        public Type Type { get { return typeof(int); } }

        public Color Color { get { return new Color(0.2f, 0.4f, 1f); } }

        public string InKnobTex { get { return "Textures/In_Knob.png"; } }

        public string OutKnobTex { get { return "Textures/Out_Knob.png"; } }
    }
}
