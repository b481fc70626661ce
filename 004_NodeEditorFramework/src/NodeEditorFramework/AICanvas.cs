using System;
using System.Collections;
using System.Collections.Generic;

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

        public void SetUpAgent(AIAgent aAgent)
        {
            throw new System.NotImplementedException();
        }

        public void SetNodeAIReferences()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerator PrepareBeforeEvaluateAIPhase()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerator EvaluateAIGraph(Board aBoard, AIPossibleAction aAction, AIAgent aAgent)
        {
            throw new System.NotImplementedException();
        }

        public List<Region> GetAllRegionForCurrentAction()
        {
            throw new System.NotImplementedException();
        }

        public List<Region> GetNewExtendedRegion(Type aRegionType)
        {
            throw new System.NotImplementedException();
        }

        public int GetRemainingGardenAbbeyTiles()
        {
            throw new System.NotImplementedException();
        }

        public int ResourceNeededToBeDominat(ETradersResources aResource, Board aBoard)
        {
            throw new System.NotImplementedException();
        }
    }
}
