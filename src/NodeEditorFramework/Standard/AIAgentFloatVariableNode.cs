/*
 * An AI-canvas node that publishes one Float output and lets the user choose which agent variable
 * it stands for. Create builds the node with its output and a fresh popup helper. NodeGUI then
 * draws the output, the chosen variable's name, its current value from GetFloatValue, and a popup
 * list whose selected index is mapped back onto VariableType on every redraw. The popup's open
 * state also drives the node's height, so the list has room while it is expanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NodeEditorFramework;

namespace NodeEditorFramework.Standard
{
	[System.Serializable]
	[Node (false, "AI/Variables/AI Variable", false, new Type[]{}, new Type[]{ typeof(AICanvas) })]
	public class AIAgentFloatVariableNode : AIFloatVariableNode
	{
		// Holds the combo box's open/closed state between GUI passes; NodeGUI reads it before
		// drawing, so it must exist from Create onward.
		[SerializeField] private NodeEditorPopup m_NodeEditorPopup_NodeType;

		[SerializeField]
		public EAIAgentVariable VariableType;

		public NodeOutput Output { get { return Outputs[0]; } }

		public override Node Create(Vector2 pos)
		{
			AIAgentFloatVariableNode lNewNode = ScriptableObject.CreateInstance<AIAgentFloatVariableNode>();
			lNewNode.name = "AI Variable";
			lNewNode.rect = new Rect(pos.x, pos.y, 125, 30);
			
			lNewNode.CreateOutput (string.Empty, "Float");
			lNewNode.m_NodeEditorPopup_NodeType = new NodeEditorPopup ();

			return lNewNode;
		}

		protected internal override void NodeGUI()
		{
			List<int> lVariableTypeValues = Enum.GetValues (typeof(EAIAgentVariable)).Cast<int> ().ToList ();
			List<string> lVariableTypeLabel = Enum.GetNames (typeof(EAIAgentVariable)).ToList ();

			// Height is 105 when the popup is closed and grows by 22 per enum entry when open; for
			// example, five entries give 105 + 110 = 215.
			rect = new Rect (rect.x, rect.y, 200, 105 + (!m_NodeEditorPopup_NodeType.isClickedComboButton ? 0 : lVariableTypeValues.Count * 22));

			GUILayout.BeginHorizontal ();
			GUILayout.BeginVertical ();
			Outputs [0].DisplayLayout ();
			GUILayout.EndVertical ();
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal (GUI.skin.box);

			GUILayout.BeginVertical ();


			GUILayout.BeginHorizontal ();

			GUILayout.FlexibleSpace();

			GUI.color = Color.cyan;
			// Puts a space before every uppercase letter, so a name such as PlayerScore is shown
			// as " Player Score", including the leading space.
			GUILayout.Label(VariableType.ToString().Select(x => Char.IsUpper(x) ? " " + x : x.ToString()).ToList().Aggregate((i, j) => i + j));
			GUI.color = Color.white;

			GUILayout.FlexibleSpace();

			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();

			GUILayout.FlexibleSpace();

			GUILayout.Label ("Value: " + this.GetFloatValue());

			GUILayout.FlexibleSpace();


			GUILayout.EndHorizontal ();

			GUILayout.Label (string.Empty);
			GUILayout.EndVertical ();

			GUILayout.EndHorizontal ();

			// Enum.GetValues and Enum.GetNames are both ordered by value, so an index found in the
			// values list also picks the matching label.
			int lCurrentNodeType = lVariableTypeValues.IndexOf((int)this.VariableType);
			GUIContent[] lChoices = new GUIContent[lVariableTypeLabel.Count];
			for(int i = 0 ; i < lVariableTypeLabel.Count ; i++)
			{
				lChoices[i] = new GUIContent(lVariableTypeLabel[i]);
			}

			GUIStyle style = new GUIStyle();
			{
				style.normal.textColor = Color.white;
				// Only the hover states get a background, so items are highlighted as the cursor
				// passes over them.
				style.onHover.background = style.hover.background = NodeEditorPopup.HoverTexture;
				style.padding.left = style.padding.right = style.padding.top = style.padding.bottom = 4;
			}

			// The popup returns an index into lChoices; that index is mapped through the values
			// list rather than cast directly, so enums with gaps in their numbering still resolve
			// correctly.
			lCurrentNodeType = this.m_NodeEditorPopup_NodeType.List (new Rect (25, 60, 150, 20), "Change Variable", lChoices, style);
			this.VariableType = (EAIAgentVariable)lVariableTypeValues[lCurrentNodeType];
		}
	}
}
