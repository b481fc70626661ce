/*
 * A condition node that routes AI flow according to which numeric range an input value falls in.
 * Inputs are the entry flow, a Float value and an Int value. Outputs[0] is the bottom flow output,
 * and range i owns Outputs[i + 1]. EvaluateForNextNode reads one value and returns the node behind
 * the first matching range that has a connection. NodeGUI makes sure two edge ranges exist, draws
 * every range with editable bounds, and adds or removes ranges together with their outputs so the
 * two lists stay aligned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NodeEditorFramework;
using NodeEditorFramework.Utilities;
using System.Linq;
using System.Linq.Expressions;

namespace NodeEditorFramework.Standard
{
	[Node (false, "AI/Condition/Range Node")]
	[System.Serializable]
	public class AIRangeConditionNode : AIConditionNode
	{
		/// <summary>
		/// Bounds at or beyond this magnitude are drawn as ∞ symbols on the two edge ranges.
		/// </summary>
		private const float INFINITY = 100000000;

		[SerializeField]
		public List<AIRangeConditionData> Ranges = new List<AIRangeConditionData>();

		public NodeInput Input { get { return Inputs[0]; } }

		public NodeInput FloatInput { get { return Inputs[1]; } }

		public NodeInput IntInput { get { return Inputs[2]; } }

		public override Node Create(Vector2 pos)
		{
			AIRangeConditionNode lNewNode = ScriptableObject.CreateInstance<AIRangeConditionNode>();
			lNewNode.rect = new Rect(pos.x, pos.y, 300, 150);
			
			lNewNode.CreateInput (">Entry", "AIFlow");
			lNewNode.CreateInput (">Float Value", "Float");
			lNewNode.CreateInput (">Int Value", "Int");
			lNewNode.CreateOutput (string.Empty, "AIFlow", NodeSide.Bottom);

			return lNewNode;
		}

		public override AIGraphNode EvaluateForNextNode ()
		{
			// Stays 0 when neither value input is connected.
			float lValueToTest = 0;

			// Get Int and Float Input
			if (this.FloatInput.connections.Count != 0)
			{
				// The Float input wins when both Float and Int inputs are connected.
				lValueToTest = (this.FloatInput.GetNodeAcrossConnection () as AIFloatVariableNode).GetFloatValue ();
			}
			else if (this.IntInput.connections.Count != 0)
			{
				lValueToTest = (this.IntInput.GetNodeAcrossConnection () as AIIntVariableNode).GetIntValue ();
			}

			// Loop through all outputs
			// And search the good one
			for(int i = 0 ; i < Ranges.Count ; i++)
			{
				// An inclusive bound accepts a value equal to it, an exclusive bound does not.
				if(Ranges[i].MinInclusive ? lValueToTest >= Ranges[i].Min : lValueToTest > Ranges[i].Min)
				{
					// A range is tested only after its minimum passes; both checks must hold for
					// the range to match.
					if(Ranges[i].MaxInclusive ? lValueToTest <= Ranges[i].Max : lValueToTest < Ranges[i].Max)
					{
						// A matching range with no connection is skipped, so a later overlapping
						// range can still claim the value.
						if(Outputs[i + 1].connections.Count != 0)
						{
							// The index is offset by 1 because Outputs[0] is the bottom flow
							// output, not a range.
							return Outputs[i + 1].GetNodeAcrossConnection() as AIGraphNode;
						}
						else
						{
							continue;
						}
					}
				}
			}

			// Reached when no connected range matches; for example, with the two default ranges
			// both exclusive at 0, a value of exactly 0 matches neither.
			Debug.LogError("ERROR: Range node could not find next node value. ");
			return null;
		}
		
		protected internal override void NodeGUI()
		{
			base.NodeGUI ();

			// Default output at node creation.
			if(Ranges.Count == 0)
			{
				// The two defaults are added in the same pass when Ranges is empty, giving (-∞, 0)
				// and (0, +∞) with both ends exclusive.
				CreateNewRangeOutput (-INFINITY, 0, false, false); // -∞ : 0
			}

			if (Ranges.Count == 1)
			{
				CreateNewRangeOutput (0, INFINITY, false, false); // 0, +∞
			}
			// Height is 140 plus 25 per range; for example, two ranges give 190.
			rect = new Rect(rect.x, rect.y, 300, 140 + Ranges.Count * 25);

			GUILayout.BeginHorizontal (GUI.skin.box);
			GUILayout.FlexibleSpace ();
			GUILayout.Label (Name);
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();

			GUI.color = Color.green;
			if(GUILayout.Button("Create new range output"))
			{
				// A new range starts as an empty exclusive 0 to 0 interval and matches nothing
				// until its bounds are edited.
				CreateNewRangeOutput (0, 0, false, false); // 0, 0
			}
			GUI.color = Color.white;

			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();

			GUILayout.BeginVertical();
			Inputs[0].DisplayLayout();
			GUILayout.Label (string.Empty);
			Inputs[1].DisplayLayout();
			Inputs[2].DisplayLayout();
			GUILayout.EndVertical();

			GUILayout.FlexibleSpace ();

			GUILayout.BeginVertical();
			// The two edge ranges are drawn first and last, without a remove button; user-added
			// ranges appear between them, newest first.
			DisplayRangeOutput(0, Ranges[0], true);
			for(int i = Ranges.Count - 1 ; i >= 2 ; i--)
			{
				DisplayRangeOutput(i, Ranges[i]);
			}
			DisplayRangeOutput(1, Ranges[1], true);
			GUILayout.EndVertical();

			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			Outputs[0].DisplayLayout();
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();

			// Fixed label at the node's bottom-left, positioned from its current height.
			GUI.Label (new Rect (25, rect.height - 20, 100, 20), "Level too low");
		}

		private void DisplayRangeOutput(int aIndex, AIRangeConditionData aRangeOutput, bool aApplyInfinityRule = false)
		{
			GUILayout.BeginHorizontal (GUI.skin.box);

			GUILayout.FlexibleSpace ();

			if(!aApplyInfinityRule)
			{
				GUI.color = Color.red;
				if(GUILayout.Button("-"))
				{
					// The range and its output are removed together so Ranges[i] stays paired with
					// Outputs[i + 1]; returning skips the rest of this row.
					Ranges.RemoveAt(aIndex);
					DeleteNodeOutput(Outputs[aIndex + 1]);
					return;
				}
				GUI.color = Color.white;
				GUILayout.FlexibleSpace ();
			}

			GUILayout.BeginHorizontal ();
			// Only the edge ranges show the symbol; elsewhere, or once the bound is edited below
			// the limit, a normal field appears.
			if(aApplyInfinityRule && aRangeOutput.Min <= -INFINITY) // -∞
			{
				GUILayout.Label("-∞");
			}
			else
			{
				// "[" marks an inclusive minimum and "]" an exclusive one; clicking toggles it.
				if(GUILayout.Button(aRangeOutput.MinInclusive ? "[" : "]"))
				{
					aRangeOutput.MinInclusive = !aRangeOutput.MinInclusive;
				}
				// Min is clamped so it never exceeds Max; for example, with Max 5, typing 8 gives
				// 5.
				aRangeOutput.Min = Mathf.Min (RTEditorGUI.FloatField (GUIContent.none, aRangeOutput.Min), aRangeOutput.Max);
			}

			GUILayout.Label (":");

			if (aApplyInfinityRule && aRangeOutput.Max >= INFINITY) // ∞
			{
				GUILayout.Label("∞");
			}
			else
			{
				// Max is clamped so it never drops below Min.
				aRangeOutput.Max = Mathf.Max (RTEditorGUI.FloatField (GUIContent.none, aRangeOutput.Max), aRangeOutput.Min);
				if(GUILayout.Button(aRangeOutput.MaxInclusive ? "]" : "[" ))
				{
					aRangeOutput.MaxInclusive = !aRangeOutput.MaxInclusive;
				}
			}
			if (Outputs[aIndex + 1] != null)
			{
				Outputs[aIndex + 1].DisplayLayout ();
			}
			GUILayout.EndHorizontal ();

			GUILayout.EndHorizontal ();
		}

		/// <summary>
		/// Appends the data and a new AIFlow output in step, which relies on Outputs[0] already
		/// existing so the new output lands at index Ranges.Count.
		/// </summary>
		private void CreateNewRangeOutput(float aMinValue, float aMaxValue, bool aMinInclusive = false, bool aMaxInclusive = false)
		{
			AIRangeConditionData lNewData = new AIRangeConditionData ();
			lNewData.Min = aMinValue;
			lNewData.Max = aMaxValue;
			lNewData.MinInclusive = aMinInclusive;
			lNewData.MaxInclusive = aMaxInclusive;

			Ranges.Add (lNewData);
			CreateOutput (string.Empty, "AIFlow");
		}
	}

	/// <summary>
	/// Serializable bounds and inclusivity flags for one range, stored in the node's Ranges list.
	/// </summary>
	[Serializable]
	public class AIRangeConditionData
	{
		public float Min;
		public float Max;
		public bool MinInclusive;
		public bool MaxInclusive;
	}
}
