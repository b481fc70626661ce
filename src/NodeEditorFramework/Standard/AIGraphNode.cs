/*
 * Base type for every node in an AI flow graph. Each subclass supplies GetNextNode, which is how a
 * walker moves from node to node; IsEndNode and IsDone give defaults of false and true that
 * subclasses may override. GetID and GetNodeID<T> both reduce a type to its short class name, so
 * an instance and a type parameter produce the same identifier. Two static helpers compare tiles'
 * meeple slots against a region's slot type.
 */
using System;
using UnityEngine;
using NodeEditorFramework;
using System.Collections.Generic;
using System.Linq;

namespace NodeEditorFramework.Standard
{
	public abstract class AIGraphNode : Node
	{
		public string Name;

		public abstract AIGraphNode GetNextNode ();

		public virtual bool IsEndNode
		{
			get { return false; }
		}

		public virtual bool IsDone
		{
			get { return true; }
		}

		/// <summary>
		/// Evaluates to null when the owning canvas is not an AICanvas.
		/// </summary>
		protected AICanvas AICanvasProxy
		{
			get { return this.Canvas as AICanvas; }
		}

		public override string GetID
		{
			get
			{
				// Keeps only the text after the last dot; for example,
				// NodeEditorFramework.Standard.AIStartNode becomes AIStartNode.
				return this.GetType ()
				           .ToString ()
				           .Split ('.')
				           .Last ();
			}
		}
		public static string GetNodeID<T>()
		{
			return typeof(T)
				.ToString ()
				.Split ('.')
				.Last ();
		}

		/// <summary>
		/// Counts each remaining tile at most once: a tile with two slots of the region's type
		/// still adds 1, because of the break.
		/// </summary>
		public static int GetNumberOfTilesConnectableToRegion(Region aRegion, List<TileData> aRemainingTiles)
		{
			int lNumberOfConnectableTiles = 0;
			int lRemainingTilesCount = aRemainingTiles.Count;
			int lCurrentTileMeepleSlotCount = 0;
			List<MeepleSlot> lCurrentTileMeepleSlot = null;

			for (int iTile = 0; iTile < lRemainingTilesCount; iTile++)
			{
				lCurrentTileMeepleSlot = aRemainingTiles[iTile].m_MeepleSlot;
				lCurrentTileMeepleSlotCount = lCurrentTileMeepleSlot.Count;
				for (int iMeepleSlot = 0; iMeepleSlot < lCurrentTileMeepleSlotCount; iMeepleSlot++)
				{
					if (aRegion.m_RegionMeepleSlotType == lCurrentTileMeepleSlot[iMeepleSlot].MeepleSlotType)
					{
						lNumberOfConnectableTiles++;
						break;
					}
				}
			}

			return lNumberOfConnectableTiles;
		}

		/// <summary>
		/// Has no break after a match, so a tile is added once for each of its slots that matches
		/// the region's slot type.
		/// </summary>
		private static List<TileData> GetListOfConnectableTileToRegion(Region aRegion, List<TileData> aTileList)
		{
			List<TileData> lConnectableTileList = new List<TileData>();
			for (int iTile = 0; iTile < aTileList.Count; iTile++)
			{
				for (int iSlot = 0; iSlot < aTileList[iTile].m_MeepleSlot.Count; iSlot++)
				{
					if (aRegion.m_RegionMeepleSlotType == aTileList[iTile].m_MeepleSlot[iSlot].MeepleSlotType)
					{
						lConnectableTileList.Add (aTileList[iTile]);
					}
				}
			}
			return lConnectableTileList;
		}
	}
}
