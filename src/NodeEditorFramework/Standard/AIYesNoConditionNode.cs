/*
 * Picks the next AI graph node from a yes-no test on the action being evaluated. Create builds one
 * entry input and three outputs: True, False and a bottom port, in that order. NodeGUI draws the
 * node and sets FuzzyNodeType from a popup. At run time EvaluateForNextNode asks
 * IsConditionSatisfied, which runs one placement check for the chosen type. Each check reads the
 * current action's meeple slot through AICanvasProxy and compares its converted region type. The
 * properties, NodeGUI and NotMeetRequiredLevelOutput all rely on the output indices fixed in
 * Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NodeEditorFramework;

namespace NodeEditorFramework.Standard
{
	[System.Serializable]
    [Node(false, "AI/Condition/Yes-No Node")]
	public class AIYesNoConditionNode : AIConditionNode
	{
		/// <summary>
		/// None makes the condition always false, so the False output is taken.
		/// </summary>
		public enum AIYesNoFuzzyConditionType
		{
			/// <summary>
			/// Each entry becomes one popup choice and adds 22 to the node's height while the popup
			/// is open. An entry added here without a case in IsConditionSatisfied falls to the
			/// default branch and evaluates false.
			/// </summary>
			None, PutMeepleOnCastle, PutMeepleOnRoad, PutMeepleOnField, PutMeepleOnAbbey
		};

		public NodeInput Input { get { return Inputs[0]; } }

		/// <summary>
		/// Indices 0 and 1 follow the order of the CreateOutput calls in Create; reordering those
		/// calls would swap True and False here and in NodeGUI.
		/// </summary>
		public NodeOutput TrueOutput { get { return Outputs[0]; } }

		public NodeOutput FalseOutput { get { return Outputs[1]; } }

		/// <summary>
		/// Output index 2 is the bottom port created last in Create; the order True, False, Level
		/// Too Low fixes these indices.
		/// </summary>
		public override NodeOutput NotMeetRequiredLevelOutput()
		{
			return Outputs[2];
		}

		[SerializeField] 
		private NodeEditorPopup m_NodeEditorPopup_NodeType;

		[SerializeField]
		private NodeEditorPopup m_NodeEditorPopup_FuzzyNodeType;

		/// <summary>
		/// Defaults to None, the enum's zero value, so a freshly created node routes to False until
		/// a condition is picked.
		/// </summary>
		public AIYesNoFuzzyConditionType FuzzyNodeType;

		#region Node properties
        public override Node Create(Vector2 pos)
        {
			AIYesNoConditionNode lNewNode = ScriptableObject.CreateInstance<AIYesNoConditionNode>();
	        // NodeGUI replaces this rectangle on every draw, with a width of 400 and a height of
	        // at least 175.
	        lNewNode.rect = new Rect(pos.x, pos.y, 400, 125);

	        lNewNode.CreateInput("Entry", "AIFlow");
	        lNewNode.CreateOutput("True", "AIFlow");
	        lNewNode.CreateOutput("False", "AIFlow");
	        lNewNode.CreateOutput("Level Too Low", "AIFlow", NodeSide.Bottom);

	        // NodeGUI reads the fuzzy popup's isClickedComboButton with no null check, so that
	        // popup must exist before the first draw.
	        lNewNode.m_NodeEditorPopup_NodeType = new NodeEditorPopup();
	        lNewNode.m_NodeEditorPopup_FuzzyNodeType = new NodeEditorPopup();

	        return lNewNode;
        }
		#endregion

	    protected internal override void NodeGUI()
	    {
			base.NodeGUI ();

			// GetValues and GetNames list members in the same order, so index i refers to the same
			// member in both lists; the popup's chosen index is mapped back through
			// lNodeTypeValues.
			List<int> lNodeTypeValues   = Enum.GetValues(typeof(AIYesNoFuzzyConditionType)).Cast<int>().ToList();
			List<string> lNodeTypeLabel = Enum.GetNames(typeof(AIYesNoFuzzyConditionType)).ToList();

		    int lAdditionnalSpace = 0;
			// While the popup is open the node grows 22 per entry so the list is not clipped.
			if(m_NodeEditorPopup_FuzzyNodeType.isClickedComboButton)
			{
				lAdditionnalSpace = lNodeTypeValues.Count * 22;
			}

			// With the five current entries and the popup open, the height is 175 + 5 * 22 = 285;
			// when it closes, the height returns to 175.
			rect = new Rect(rect.x, rect.y, 400, 175 + lAdditionnalSpace);

			GUILayout.BeginHorizontal(GUI.skin.box);

			GUILayout.FlexibleSpace();

			GUILayout.Label(this.Name);


			GUILayout.FlexibleSpace();

			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal ();

			GUILayout.BeginVertical ();
			Inputs [0].DisplayLayout ();
			GUILayout.EndVertical ();

			GUILayout.BeginVertical ();
			Outputs [0].DisplayLayout ();
			Outputs [1].DisplayLayout ();
			GUILayout.EndVertical ();

			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal (GUI.skin.box);
			GUILayout.BeginVertical ();

			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace();

			GUI.color = Color.cyan;
			// Inserts a space before each capital, e.g. "PutMeepleOnRoad" becomes "Fuzzy  Put
			// Meeple On Road".
			GUILayout.Label("Fuzzy " + FuzzyNodeType.ToString ().Select(x => Char.IsUpper(x) ? " " + x : x.ToString()).ToList().Aggregate((i, j) => i + j));
			GUI.color = Color.white;

			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();

			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.Label (string.Empty);
			GUILayout.EndVertical ();
			GUILayout.EndHorizontal ();

			GUILayout.BeginVertical ();

			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			Outputs[2].DisplayLayout();
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();

			GUILayout.EndVertical ();

			GUIStyle lNodeChoiceStyle = new GUIStyle();
			{
				lNodeChoiceStyle.normal.textColor = Color.white;
				lNodeChoiceStyle.onHover.background = lNodeChoiceStyle.hover.background = NodeEditorPopup.HoverTexture;
				lNodeChoiceStyle.padding.left = lNodeChoiceStyle.padding.right = lNodeChoiceStyle.padding.top = lNodeChoiceStyle.padding.bottom = 4;
			}

			int lCurrentNodeType = lNodeTypeValues.IndexOf((int)FuzzyNodeType);
			GUIContent[] lChoices = new GUIContent[lNodeTypeLabel.Count];
			for(int i = 0; i < lNodeTypeLabel.Count; i++)
			{
				lChoices[i] = new GUIContent(lNodeTypeLabel[i]);
			}

			// The popup is drawn at a fixed node-local position, so it must stay in step with the
			// layout above and the 175 base height.
			lCurrentNodeType = m_NodeEditorPopup_FuzzyNodeType.List (new Rect (200, 108, 150, 20), "Change fuzzy Condition", lChoices, lNodeChoiceStyle);

			// Guards against an index the popup may return that lies past the enum values.
			if (lNodeTypeValues != null && lCurrentNodeType < lNodeTypeValues.Count)
			{
				FuzzyNodeType = (AIYesNoFuzzyConditionType)lNodeTypeValues[lCurrentNodeType];
			}

			// Placed using rect.height after the reassignment above, so the label stays 20 above
			// the bottom edge as the node grows.
			GUI.Label (new Rect (25, rect.height - 20, 100, 20), "Level too low");
	    }

		public override AIGraphNode EvaluateForNextNode ()
		{
			// The yes-no result picks only between True and False; this method never returns the
			// bottom output.
			return this.EvaluateYesNoConditionForOutputNode ();
		}

		private AIGraphNode EvaluateYesNoConditionForOutputNode()
		{
			// An unconnected True or False output makes this return null.
			if (this.IsConditionSatisfied ())
			{
				// The result is cast with as, so a connected node that is not an AIGraphNode also
				// yields null.
				return this.TrueOutput.GetNodeAcrossConnection () as AIGraphNode;
			}
			else
			{
				return this.FalseOutput.GetNodeAcrossConnection () as AIGraphNode;
			}
		}

		private bool IsConditionSatisfied()
		{
			switch (this.FuzzyNodeType)
			{
				case AIYesNoFuzzyConditionType.PutMeepleOnCastle:
					return this.PutMeepleOnCastle ();

				case AIYesNoFuzzyConditionType.PutMeepleOnRoad:
					return this.PutMeepleOnRoad ();

				case AIYesNoFuzzyConditionType.PutMeepleOnField:
					return this.PutMeepleOnField ();

				case AIYesNoFuzzyConditionType.PutMeepleOnAbbey:
					return this.PutMeepleOnAbbey ();

				default:
					return false;
			}
		}

		private bool PutMeepleOnCastle()
		{
			// Every placement check is false when the current action places no pawn.
			if (this.AICanvasProxy.CurrentAction.MeepleSlot == null)
			{
				return false;
			}

			// Only the converted region is compared, so any slot type that Converter maps to
			// Castle satisfies this check.
			ERegion lMeepleSlotType = Converter.ConvertMeepleSlotTypeToRegionType (this.AICanvasProxy.CurrentAction.MeepleSlot.MeepleSlotType);

			return lMeepleSlotType == ERegion.Castle;
		}

		private bool PutMeepleOnRoad()
		{
			if (this.AICanvasProxy.CurrentAction.MeepleSlot == null)
			{
				return false;
			}

			ERegion lMeepleSlotType = Converter.ConvertMeepleSlotTypeToRegionType (this.AICanvasProxy.CurrentAction.MeepleSlot.MeepleSlotType);

			return lMeepleSlotType == ERegion.Road;
		}

		private bool PutMeepleOnField()
		{
			if (this.AICanvasProxy.CurrentAction.MeepleSlot == null)
			{
				return false;
			}

			ERegion lMeepleSlotType = Converter.ConvertMeepleSlotTypeToRegionType (this.AICanvasProxy.CurrentAction.MeepleSlot.MeepleSlotType);

			return lMeepleSlotType == ERegion.Field;
		}

		private bool PutMeepleOnAbbey()
		{
			if (this.AICanvasProxy.CurrentAction.MeepleSlot == null)
			{
				return false;
			}

			ERegion lMeepleSlotType = Converter.ConvertMeepleSlotTypeToRegionType (this.AICanvasProxy.CurrentAction.MeepleSlot.MeepleSlotType);
			bool lIsAbbey = lMeepleSlotType == ERegion.Abbey;
			bool lIsGarden = lMeepleSlotType == ERegion.Garden;

			// A garden counts as an abbey placement here.
			return lIsAbbey || lIsGarden;
		}
	}
}
