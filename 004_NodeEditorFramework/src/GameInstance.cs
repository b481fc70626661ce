using System.Collections;
using System.Collections.Generic;
using NodeEditorFramework;
using UnityEngine;

/// <summary>
/// One game in the game scene: the board, the turn flow, the scores and the dragon phase, built
/// from GameManager.GameInfo; it registers itself with GameManager.SetGameInstance.
/// </summary>
public class GameInstance : MonoBehaviour
{
    // Indexed by EAILevel.
    public AiCanvasData[] AICanvasByType;
    public HUDScreen HUD;
    public HUDScreen m_ScoreboardScreen;
    // Indexed by LocalPlayerID % 6.
    public MaterialPropertyBlock[] m_RegionViewerSingleMaterialPropertyBlocks = new MaterialPropertyBlock[6];
    // Keyed by the owners' colours in order.
    public Dictionary<string, MaterialPropertyBlock> m_RegionViewerMultiMaterialPropertyBlocks = new Dictionary<string, MaterialPropertyBlock>();

    public AICanvas AICanvas { get; set; }
    public Board Board { get; private set; }
    public GameFlow GameFlow { get; private set; }
    public ScoreSystem ScoreSystem { get; private set; }
    public DragonPhaseSystem DragonPhaseSystem { get; private set; }
    public bool GameStarted { get; private set; }
    public bool EndGameSequenceStarted { get; private set; }
    // False while the AI plays actions on board copies, so rules skip their side effects.
    public bool IsMainThread { get; set; } = true;
    public bool RegionViewerActive { get; set; }

    /// <summary>
    /// A copy of the board for simulation; aFull is false for every given caller (the AI).
    /// </summary>
    public Board GetBoardCopy(bool aFull)
    {
        throw new System.NotImplementedException();
    }

    public void RefreshRegionViewer(bool aForce)
    {
        throw new System.NotImplementedException();
    }

    public IEnumerator StartAnimMoveMeeples()
    {
        throw new System.NotImplementedException();
    }

    public IEnumerator StartAnimReturnMeeples()
    {
        throw new System.NotImplementedException();
    }

    public IEnumerator StartAnimPlaceMeeples()
    {
        throw new System.NotImplementedException();
    }

    public void SkipGameResult()
    {
        throw new System.NotImplementedException();
    }

    public IEnumerator QuitGame()
    {
        throw new System.NotImplementedException();
    }
}
