/*
 * The entry node of an AI graph, with one "Start" AIFlow output. GetNextNode returns whatever node
 * is attached to that output, cast to AIGraphNode, and NodeGUI draws nothing but the output.
 */
using System;
using UnityEngine;
using NodeEditorFramework;
namespace NodeEditorFramework.Standard
{
	[Node (false, "AI/AIStartNode", true)]
	[Serializable]
	public class AIStartNode : AIGraphNode
	{
		public AIStartNode () {}

		[SerializeField]
		public NodeOutput Output { get { return Outputs[0]; } }

		#region Node properties
		public override Node Create (Vector2 pos)
		{
			AIStartNode lNewNode = CreateInstance <AIStartNode> ();
			lNewNode.name = "Start Node";
			lNewNode.rect = new Rect (pos.x, pos.y, 200, 50);
			lNewNode.CreateOutput ("Start", "AIFlow");
			return lNewNode;
		}

		public override AIGraphNode GetNextNode ()
		{
			// The as cast yields null when the attached node is not an AIGraphNode.
			AIGraphNode lNextNode = Outputs [0].GetNodeAcrossConnection () as AIGraphNode;
			return lNextNode;
		}

		protected internal override void NodeGUI ()
		{
			Outputs[0].DisplayLayout();
		}
		#endregion
	}
}
