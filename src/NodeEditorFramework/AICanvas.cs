using System;
using System.Collections;
using System.Collections.Generic;
using NodeEditorFramework.Standard;
using UnityEngine;

namespace NodeEditorFramework
{
    /// <summary>
    /// An AI decision graph: walked once per candidate action from its start node, it rates the
    /// action from the board before and after it.
    /// </summary>
    public class AICanvas : NodeCanvas
    {
        public AIAgent AIAgent;
        public CarcPlayer AIPlayer;
        public Board Board;
        public AIPossibleAction CurrentAction;
        public AiBoardData BoardDataBefore;
        public AiBoardData BoardDataByAction;
        public List<Region> AllRootRegions = new List<Region>();
        public List<Region> RegionsOwnedByPlayer = new List<Region>();
        public List<Region> ClosedRegionsByAction = new List<Region>();
        public List<Region> NewlyCreatedRegion = new List<Region>();
        public List<Region> NewlyOwnedRegions = new List<Region>();
        public List<Region> NewlyExpendedRoadRegion = new List<Region>();
        public List<Region> NewlyClosedRoadRegion = new List<Region>();
        public List<CastleRegion> NewlyClosedCastleRegion = new List<CastleRegion>();
        public List<AttackInfo> InfoAttack = new List<AttackInfo>();
        public bool IsLastsTurns;
        public int NbrTurnByPlayer;

        private AIStartNode m_StartNode;
        private List<CarcPlayer> m_Players = new List<CarcPlayer>();
        // GUIDs of the root regions the AI owned and the number of root regions, before the turn.
        private List<int> m_OwnedBefore = new List<int>();
        private int m_RootCountBefore;
        // The copy of the tile the current action puts down.
        private TileData m_PlacedTile;

        public void SetUpAgent(AIAgent aAgent)
        {
            AIAgent = aAgent;
            AIPlayer = (CarcPlayer)aAgent.Player;
            m_Players.Clear();
            CarcGameInfo tInfo = MonoSingleton<GameManager>.Instance.GameInfo;
            foreach (int tId in tInfo.GetLocalPlayerIdList())
            {
                m_Players.Add(tInfo.GetCarcPlayer(tId));
            }
        }

        public void SetNodeAIReferences()
        {
            foreach (Node tNode in nodes)
            {
                tNode.Canvas = this;
                if (tNode is AIStartNode)
                {
                    m_StartNode = (AIStartNode)tNode;
                }
            }
        }

        /// <summary>
        /// Reads the board as it is before the turn: scores, potentials and the regions the AI owns.
        /// </summary>
        public IEnumerator PrepareBeforeEvaluateAIPhase()
        {
            NbrTurnByPlayer = AIPlayer.NumberTurnsLeft(true);
            IsLastsTurns = AIPlayer.NumberTurnsLeft(false) == 0;
            Board = MonoSingleton<GameManager>.Instance.Game.GetBoardCopy(false);
            BoardDataBefore = new AiBoardData();
            List<Region> tRoots = Board.BoardState.GetAllRootRegions();
            m_RootCountBefore = tRoots.Count;
            m_OwnedBefore.Clear();
            foreach (Region tRegion in tRoots)
            {
                if (tRegion.IsOwner(AIPlayer))
                {
                    m_OwnedBefore.Add(tRegion.GUID);
                }
            }
            FillBoardData(BoardDataBefore, tRoots, new List<Region>(), new List<Region>(), null);
            yield break;
        }

        /// <summary>
        /// Plays aAction on aBoard (a copy), reads the board after it, walks the graph from its start
        /// node and scores the action.
        /// </summary>
        public IEnumerator EvaluateAIGraph(Board aBoard, AIPossibleAction aAction, AIAgent aAgent)
        {
            Board = aBoard;
            CurrentAction = aAction;
            SimulateAction(aBoard, aAction);

            AllRootRegions = aBoard.BoardState.GetAllRootRegions();
            RegionsOwnedByPlayer = AllRootRegions.FindAll(r => r.IsOwner(AIPlayer));
            NewlyOwnedRegions = RegionsOwnedByPlayer.FindAll(r => !m_OwnedBefore.Contains(r.GUID));
            List<Region> tTileRegions = GetAllRegionForCurrentAction();
            NewlyCreatedRegion = tTileRegions.FindAll(r => r.GetNbTiles() == 1);
            NewlyExpendedRoadRegion = tTileRegions.FindAll(r => r is RoadRegion && r.GetNbTiles() > 1 && !r.IsRegionClosed());
            NewlyClosedRoadRegion = ClosedRegionsByAction.FindAll(r => r is RoadRegion);
            NewlyClosedCastleRegion = ClosedRegionsByAction.FindAll(r => r is CastleRegion).ConvertAll(r => (CastleRegion)r);

            BoardDataByAction = new AiBoardData();
            FillBoardData(BoardDataByAction, AllRootRegions, ClosedRegionsByAction, tTileRegions, aAction);
            FillInfoAttack();

            AIGraphNode tNode = m_StartNode;
            while (tNode != null && !tNode.IsEndNode)
            {
                tNode = tNode.GetNextNode();
            }
            aAction.CalculateFuzzyScore();

            AiInfo tInfo = aAction.m_AiInfo;
            tInfo.PointGain = BoardDataByAction.GetPoint(AIPlayer) - BoardDataBefore.GetPoint(AIPlayer);
            tInfo.LeadPointGain = GetLead(BoardDataByAction, false) - GetLead(BoardDataBefore, false);
            tInfo.PotentielPointGain = BoardDataByAction.GetPotentielPoint(AIPlayer) - BoardDataBefore.GetPotentielPoint(AIPlayer);
            tInfo.LeadPotentielPointGain = GetLead(BoardDataByAction, true) - GetLead(BoardDataBefore, true);
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log("AICanvas::EvaluateAIGraph " + name + " tile " + aAction.TileKey + " at " + aAction.Position.x + "," + aAction.Position.y + " rotation " + aAction.Rotation + " meeple " + (aAction.MeepleSlot != null ? aAction.MeepleSlot.MeepleSlotType.ToString() : "none") + " score " + tInfo.FinalScore + " points " + tInfo.PointGain + " potential " + tInfo.PotentielPointGain);
            }
            yield break;
        }

        /// <summary>
        /// Puts a copy of the action's tile and its meeple on the board copy and commits the tile; the
        /// regions it closes are kept in ClosedRegionsByAction (nobody scores them).
        /// </summary>
        void SimulateAction(Board aBoard, AIPossibleAction aAction)
        {
            ClosedRegionsByAction = new List<Region>();
            m_PlacedTile = aBoard.GetTileDataByID(aAction.TileKey).CreateCopy();
            m_PlacedTile.Rotation = aAction.Rotation;
            aBoard.HypotheticalSetCurrentTilePos(m_PlacedTile, aAction.Position);
            Tile.PlaceTile(m_PlacedTile, aBoard);
            if (aAction.MeepleSlot != null && !aAction.RemoveMeeple)
            {
                Region tRegion = aBoard.BoardState.GetRootRegionByMeepleSlot(aAction.MeepleSlot);
                aAction.MeepleData.MeepleSlot = aAction.MeepleSlot;
                if (tRegion != null)
                {
                    tRegion.AddMeepleToRegion(aAction.MeepleData);
                }
            }
            aBoard.m_ChanceToBlockPos.Remove(aAction.Position);
            foreach (BoardPosition tPosition in Board.GetAllAdjacentFreePositions(aBoard, aAction.Position))
            {
                aBoard.UpdateChanceToBlockPosition(tPosition);
            }
            Tile.ConfirmTilePlacement(m_PlacedTile, aBoard, aAction.MeepleSlot, aAction.MeepleData, r => ClosedRegionsByAction.Add(r));
        }

        /// <summary>
        /// Points (scores so far plus what aClosed gives its owners), potential points (plus the
        /// expected worth of the open regions each player owns), chances to close, tiles needed to
        /// close, meeples in regions that cannot close, the worth of the unclaimed regions of the
        /// tile's aTileRegions, each opponent's weight by the AI's score, the attack anchors of the fields
        /// that hold meeples (each adds to its owners' chance the share of the tiles left that fit its
        /// cell) and each player's pieces against the dragon after aAction (none: before the turn).
        /// </summary>
        void FillBoardData(AiBoardData aData, List<Region> aRoots, List<Region> aClosed, List<Region> aTileRegions, AIPossibleAction aAction)
        {
            ScoreSystem tScores = MonoSingleton<GameManager>.Instance.Game.ScoreSystem;
            bool tFields = MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields);
            Dictionary<CarcPlayer, float> tPoints = new Dictionary<CarcPlayer, float>();
            Dictionary<CarcPlayer, float> tPotential = new Dictionary<CarcPlayer, float>();
            Dictionary<CarcPlayer, float> tOpenEdges = new Dictionary<CarcPlayer, float>();
            Dictionary<CarcPlayer, float> tLost = new Dictionary<CarcPlayer, float>();
            foreach (CarcPlayer tPlayer in m_Players)
            {
                tPoints[tPlayer] = tScores.GetPlayerTotalScore(tPlayer);
                tPotential[tPlayer] = 0;
                tOpenEdges[tPlayer] = 0;
                tLost[tPlayer] = 0;
            }
            foreach (Region tRegion in aClosed)
            {
                foreach (CarcPlayer tOwner in new List<CarcPlayer>(tRegion.GetRegionOwners()))
                {
                    tPoints[tOwner] += tRegion.GetRegionScore(false);
                }
            }
            foreach (Region tRegion in aRoots)
            {
                if (tRegion.IsRegionClosed() || (tRegion is FieldRegion && !tFields))
                {
                    continue;
                }
                float tChance = tRegion is FieldRegion ? 0f : tRegion.ChanceToClose();
                int tTilesToClose = tRegion is FieldRegion ? 0 : tRegion.NumberTilesNeededToClose();
                tRegion.CompilePointsOnBoard();
                tRegion.CompilePotentielPointsOnBoard();
                float tWorth = Mathf.Max(tRegion.ScoreOnboard, tRegion.ScoreOnboard + (tRegion.PotentielScore - tRegion.ScoreOnboard) * tChance);
                if (!(tRegion is FieldRegion))
                {
                    aData.AddChanceToCloseByRegion(tRegion, tChance);
                    aData.AddMTTCByRegion(tRegion, tTilesToClose);
                    if (tRegion._Meeples.Count == 0 && aTileRegions.Contains(tRegion))
                    {
                        aData.UnOccupidePotentiel += tRegion.PotentielScore * tChance;
                    }
                }
                float tAnchorChance = 0f;
                if (tRegion is FieldRegion && tRegion._Meeples.Count > 0)
                {
                    tRegion.UpdateAllAttackAnchor();
                    aData._AttackAncoreChancebyRegion[tRegion] = new List<AttackAnchor>(tRegion.AllCurrentAttackAnchor);
                    tRegion.AllCurrentAttackAnchor.ForEach(a => tAnchorChance += (float)a.fittingTileToAttackCount / Mathf.Max(1, Board.TileLeftCount));
                }
                foreach (CarcPlayer tOwner in new List<CarcPlayer>(tRegion.GetRegionOwners()))
                {
                    tPotential[tOwner] += tWorth;
                    tOpenEdges[tOwner] += tTilesToClose;
                    aData.AddAttackAncoreChance(tOwner, tAnchorChance);
                }
                if (!(tRegion is FieldRegion) && tChance <= VariableGlobal.MinChanceToCloseValide)
                {
                    foreach (CarcPlayer tPlayer in m_Players)
                    {
                        tLost[tPlayer] += tRegion.GetMeeplesValue(tPlayer);
                    }
                }
            }
            foreach (CarcPlayer tPlayer in m_Players)
            {
                aData.AddPointByPlayer(tPlayer, tPoints[tPlayer]);
                aData.AddPotentielPointByPlayer(tPlayer, tPoints[tPlayer] + tPotential[tPlayer]);
                aData.AddMTTCByPlayer(tPlayer, tOpenEdges[tPlayer]);
                aData.SetMeepleLost(tPlayer, tLost[tPlayer]);
            }
            aData.UpdateBestAndSecondScore();
            foreach (CarcPlayer tPlayer in m_Players)
            {
                if (tPlayer == AIPlayer)
                {
                    continue;
                }
                // Players behind count for less, as for the ginger man's slot.
                float tDelta = tPoints[tPlayer] - tPoints[AIPlayer];
                if (tDelta > 0)
                {
                    aData._WeightLeadersScoreByPlayer[tPlayer] = 1f;
                }
                else if (tDelta == 0)
                {
                    aData._WeightNeutralScoreByPlayer[tPlayer] = 1f;
                }
                else
                {
                    aData._WeightLoosersScoreByPlayer[tPlayer] = 0.75f;
                }
            }
            FillMeeplesValueVsDragonPos(aData, aRoots, aAction);
        }

        /// <summary>
        /// Each player's pieces in the open features weighed by their nearness to the dragon (on
        /// aAction's volcano, else where it stands), each counting 1 / (1 + its distance in tiles) as
        /// the dragon takes pieces one by one; 0 with no dragon.
        /// </summary>
        void FillMeeplesValueVsDragonPos(AiBoardData aData, List<Region> aRoots, AIPossibleAction aAction)
        {
            BoardPosition tDragon = Board.m_Dragon != null && Board.m_Dragon.MeepleSlot != null ? Board.m_Dragon.MeepleSlot.TileDataRef.Position : null;
            if (aAction != null && m_PlacedTile.SpecialTileType == ETileSpecialType.Volcano)
            {
                tDragon = aAction.Position;
            }
            foreach (CarcPlayer tPlayer in m_Players)
            {
                aData.MeeplesValueVsDragonPos[tPlayer] = 0f;
            }
            if (tDragon == null)
            {
                return;
            }
            foreach (Region tRegion in aRoots)
            {
                foreach (MeepleData tMeeple in tRegion._Meeples)
                {
                    if (tRegion.IsRegionClosed() || tMeeple.Owner == null || tMeeple.MeepleSlot == null)
                    {
                        continue;
                    }
                    // The action's tile is a copy: its slots are the drawn tile's, which is not on the board.
                    TileData tTile = tMeeple.MeepleSlot.TileDataRef;
                    BoardPosition tAt = aAction != null && tTile.m_Key == aAction.TileKey ? aAction.Position : tTile.Position;
                    aData.MeeplesValueVsDragonPos[tMeeple.Owner] += 1f / (1 + TileData.Distance(tAt, tDragon));
                }
            }
        }

        /// <summary>
        /// The attacks the board after the action offers: each free position that open features of one
        /// kind holding meeples reach from two sides or more (a tile there could join them), with what
        /// joining them gives each player and how many tiles left fit there.
        /// </summary>
        void FillInfoAttack()
        {
            InfoAttack.Clear();
            bool tFields = MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields);
            Dictionary<BoardPosition, List<Region>> tReaching = new Dictionary<BoardPosition, List<Region>>();
            foreach (Region tRegion in AllRootRegions)
            {
                if (!(tRegion is MergeableRegion) || tRegion._Meeples.Count == 0 || tRegion.IsRegionClosed() || (tRegion is FieldRegion && !tFields))
                {
                    continue;
                }
                foreach (BoardPosition tPosition in tRegion.GetFreePositions())
                {
                    if (!tReaching.ContainsKey(tPosition))
                    {
                        tReaching[tPosition] = new List<Region>();
                    }
                    tReaching[tPosition].Add(tRegion);
                }
            }
            foreach (KeyValuePair<BoardPosition, List<Region>> tPair in tReaching)
            {
                foreach (Region tRegion in tPair.Value)
                {
                    WarZone tZone = new WarZone() { ChanceToMerge = 1f, ImpliquadeRootRegion = tPair.Value.FindAll(r => r.RegionType == tRegion.RegionType) };
                    if (tZone.ImpliquadeRootRegion.Count > 1 && tZone.ImpliquadeRootRegion[0] == tRegion)
                    {
                        tZone.CompilePotentielGain();
                        InfoAttack.Add(new AttackInfo() { ScoreGainByPlayer = tZone.PointGainByPlayer, NumberOfTilesMatchingToAttack = Board.GetPossibleTilesCount(tPair.Key) });
                    }
                }
            }
        }

        /// <summary>
        /// The AI's points (or potential points) minus the best of the other players'.
        /// </summary>
        float GetLead(AiBoardData aData, bool aPotential)
        {
            float tBest = float.MinValue;
            foreach (CarcPlayer tPlayer in m_Players)
            {
                if (tPlayer != AIPlayer)
                {
                    tBest = Mathf.Max(tBest, aPotential ? aData.GetPotentielPoint(tPlayer) : aData.GetPoint(tPlayer));
                }
            }
            float tMine = aPotential ? aData.GetPotentielPoint(AIPlayer) : aData.GetPoint(AIPlayer);
            return tBest == float.MinValue ? tMine : tMine - tBest;
        }

        /// <summary>
        /// The root regions the tile of the current action is part of.
        /// </summary>
        public List<Region> GetAllRegionForCurrentAction()
        {
            return Board.BoardState.GetRootRegionByTile(CurrentAction.TileKey, null);
        }

        public List<Region> GetNewExtendedRegion(Type aRegionType)
        {
            return GetAllRegionForCurrentAction().FindAll(r => r.GetType() == aRegionType);
        }

        /// <summary>
        /// Tiles left in the deck with a monastery or garden.
        /// </summary>
        public int GetRemainingGardenAbbeyTiles()
        {
            return Board.GetAllRemainingTiles(false).FindAll(t => t.m_MeepleSlot.Exists(s => s.MeepleSlotType == EMeepleSlotType.Abbey || s.MeepleSlotType == EMeepleSlotType.Garden)).Count;
        }

        /// <summary>
        /// Goods of aResource the AI needs to hold more of them than every other player.
        /// </summary>
        public int ResourceNeededToBeDominat(ETradersResources aResource, Board aBoard)
        {
            int tMost = 0;
            foreach (CarcPlayer tPlayer in m_Players)
            {
                int tCount;
                if (tPlayer != AIPlayer && tPlayer.NumberOfEachResource.TryGetValue(aResource, out tCount))
                {
                    tMost = Mathf.Max(tMost, tCount);
                }
            }
            return tMost + 1;
        }

        /// <summary>
        /// The value of an agent variable for the current action.
        /// </summary>
        public float GetAgentVariable(EAIAgentVariable aVariable)
        {
            List<Region> tTileRegions = GetAllRegionForCurrentAction();
            switch (aVariable)
            {
                case EAIAgentVariable.Farness:
                    // Tiles away from the start tile.
                    return Mathf.Abs(CurrentAction.Position.x - Board.TotalGameTiles) + Mathf.Abs(CurrentAction.Position.y - Board.TotalGameTiles);
                case EAIAgentVariable.EndOneSide:
                    return ClosedRegionsByAction.Count;
                case EAIAgentVariable.CloseShared:
                    return ClosedRegionsByAction.FindAll(r => r.GetRegionPlayers().Count > 1).Count;
                case EAIAgentVariable.CityInOwnField:
                    int tCastles = 0;
                    foreach (Region tRegion in RegionsOwnedByPlayer.FindAll(r => r is FieldRegion))
                    {
                        tRegion.GetRegionScore(true);
                        tCastles += ((FieldRegion)tRegion)._ClosedCastle.Count;
                    }
                    return tCastles;
                case EAIAgentVariable.FeatureDistance:
                    Region tMeepleRegion = CurrentAction.MeepleSlot != null ? Board.BoardState.GetRootRegionByMeepleSlot(CurrentAction.MeepleSlot) : null;
                    return tMeepleRegion != null ? tMeepleRegion.NumberTilesNeededToClose() : 0;
                case EAIAgentVariable.CloseOwnFeature:
                    return ClosedRegionsByAction.FindAll(r => r.IsOwner(AIPlayer)).Count;
                case EAIAgentVariable.AddToOwnFeature:
                    return tTileRegions.FindAll(r => !r.IsRegionClosed() && r.IsOwner(AIPlayer)).Count;
                case EAIAgentVariable.JoinAndSplitFeature:
                    // Regions joined by the tile: its own regions that no longer stand alone.
                    return m_RootCountBefore + GetPlacedTileRegionCount() - AllRootRegions.Count;
                case EAIAgentVariable.OpenTileToGrabControl:
                    return tTileRegions.FindAll(r => !r.IsRegionClosed() && r._Meeples.Count > 0 && !r.IsOwner(AIPlayer)).Count;
            }
            return 0;
        }

        int GetPlacedTileRegionCount()
        {
            List<int> tIds = new List<int>();
            for (int r = 0; r < TileData.GRIDLENGTH; r++)
            {
                for (int c = 0; c < TileData.GRIDLENGTH; c++)
                {
                    int tId = m_PlacedTile.m_TileGrid[r].m_TileLine[c].RegionId;
                    if (tId > 0 && !tIds.Contains(tId))
                    {
                        tIds.Add(tId);
                    }
                }
            }
            return tIds.Count;
        }
    }
}
