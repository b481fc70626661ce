/*
 * Declares a flow-only connection type for the node editor: the identifier "AIFlow" carries no
 * value (typeof(void)), draws magenta, and uses the standard in and out knob textures.
 */
using UnityEngine;
using NodeEditorFramework;
using System;
using NodeEditorFramework.Utilities;
using NodeEditorFramework.Standard;

namespace NodeEditorFramework
{
	public class AIFlow : IConnectionTypeDeclaration 
	{

		#region IConnectionTypeDeclaration

		public string Identifier { get { return "AIFlow"; } }
		
		public System.Type Type { get { return typeof(void); } }
		
		public Color Color { get { return Color.magenta; } }
		
		public string InKnobTex { get { return "Textures/In_Knob.png"; } }
		
		public string OutKnobTex { get { return "Textures/Out_Knob.png"; } }
		
		#endregion
	}
	
}
