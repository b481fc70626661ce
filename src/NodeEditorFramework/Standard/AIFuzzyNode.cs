/*
 * Scores one board measurement for the AI action being evaluated, as a node in the AI graph.
 * GetNextNode runs ExecuteAction, which clears the per-run state in Init and then calls the
 * Evaluate method chosen by AIFuzzyNodeType. That method reads AICanvasProxy data and passes a
 * number to Fuzzify. SetConfidentialValue then maps the low, mid and high memberships through the
 * three editor-chosen rules into four confidence maxima and appends them to
 * AICanvasProxy.CurrentAction. Variants that look at other players loop over a player-to-weight
 * dictionary, setting customWeight and recording once per player. NodeGUI draws the editor
 * controls for the peaks, the rules, the node type, the weight and, for two types, a region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodeEditorFramework.Utilities;
using UnityEngine;
using Object = System.Object;

namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// Graph node registered under the "AI/Fuzzy Node" menu path. Its serialized public fields hold
    /// the editor configuration: node type, three peaks, three rules, the selected region and the
    /// weight. Its private fields hold scratch values that Init rebuilds on each evaluation.
    /// </summary>
    [Node (false, "AI/Fuzzy Node")]
	[Serializable]
    public class AIFuzzyNode : AIGraphNode 
    {

	    /// <summary>
	    /// Popup that selects AIFuzzyNodeType. NodeGUI reads its isClickedComboButton flag to make
	    /// the node taller while the list is open, so the items are not clipped.
	    /// </summary>
	    [SerializeField] public NodeEditorPopup m_NodeEditorPopup_NodeType;

		public EAIFuzzyNodeType AIFuzzyNodeType;

	    /// <summary>
	    /// Breakpoints of the three membership ramps. Fuzzify forces them to increase strictly and
	    /// writes the corrected values back into these fields. For example, Low 0, Mid 0 and High 0
	    /// become Low 0, Mid 0.01 and High 0.02 on the first evaluation, and the editor then shows
	    /// those values.
	    /// </summary>
	    public float LowPeak = 0f;
	    public float MidPeak = 0f;
	    public float HighPeak = 0f;

	    /// <summary>
	    /// Memberships produced by the latest Fuzzify call, each between 0 and 1 after the final
	    /// Abs. SetConfidentialValue reads them, and Init zeroes them before each run.
	    /// </summary>
	    private float FuzzyLow = 0f;
	    private float FuzzyMid = 0f;
	    private float FuzzyHigh = 0f;	    

	    /// <summary>
	    /// Highest weighted membership seen in this run for each rule category. ApplyRule only ever
	    /// raises them, so within one run they hold the running maximum across every player
	    /// evaluated. Init is the only place that lowers them back to 0.
	    /// </summary>
	    private float VeryUndesirableConfidence = 0f;
		private float UndesirableConfidence = 0f;
	    private float DesirableConfidence = 0f;
	    private float VeryDesirableConfidence = 0f;

		/// <summary>
		/// Rule applied to each membership. When a rule is None, Fuzzify does not assign that
		/// membership in the ramp branches, and ApplyRule matches no case for it, so that band adds
		/// no confidence.
		/// </summary>
		public EAIFuzzyRuleType LowRule;
		public EAIFuzzyRuleType MidRule;
		public EAIFuzzyRuleType HighRule;

	    /// <summary>
	    /// Popup for SelectedRegion. ERegion.None means EvaluateCloseChance and
	    /// EvaluateNumberOfMeepleByRegion derive the region from the action's meeple slot type.
	    /// </summary>
	    [SerializeField] public NodeEditorPopup m_SelectectedRegionPopup;
	    public ERegion SelectedRegion = ERegion.None;

	    public NodeEditorPopup LowRulePopup;
	    public NodeEditorPopup MidRulePopup;
	    public NodeEditorPopup HighRulePopup;

	    /// <summary>
	    /// Extra pixel height added to the node while a popup list is open: 15 per enum entry.
	    /// </summary>
	    private int offset;
	    /// <summary>
	    /// Values and names of EAIFuzzyRuleType, filled in the same enum order, so index i in one
	    /// list matches index i in the other. The rule popups rely on this to turn a chosen index
	    /// back into an enum value.
	    /// </summary>
	    private List<int> enumRuleValues;
	    private List<string> enumRuleNames;
	    private GUIStyle listStyle = new GUIStyle();

	    private const string m_GetNextNode_OutputMissing = "Action node does not have an output connection.";

	    /// <summary>
	    /// User-set multiplier applied in ApplyRule together with customWeight. With weight 2,
	    /// customWeight 0.5 and a membership of 0.8, the confidence candidate is 0.8.
	    /// </summary>
	    public float weight = 1f;
	    /// <summary>
	    /// Per-player multiplier taken from a weight dictionary by the "others" evaluations. Init
	    /// resets it to 1, so evaluations of the AI player itself are not scaled by it.
	    /// </summary>
	    private float customWeight = 1f;
	    private float currentWeight = 1f;
	    /// <summary>
	    /// Set by evaluations that already called SetConfidentialValue once per player.
	    /// ExecuteAction checks it so it does not record the last player's values a second time.
	    /// Init clears it.
	    /// </summary>
	    private bool skipSetconfidence = false;

	    /// <summary>
	    /// First input slot; Create makes exactly one input, so index 0 is it.
	    /// </summary>
	    public NodeInput Input
	    {
		    get { return Inputs[0]; }
	    }

	    /// <summary>
	    /// First output slot, followed by GetNextNode to reach the next graph node.
	    /// </summary>
	    public NodeOutput Output
	    {
		    get { return Outputs[0]; }
	    }

		/// <summary>
		/// Output and input are created in that order and reached as Outputs[0] and Inputs[0].
		/// </summary>
		public override Node Create(Vector2 pos) 
		{
			AIFuzzyNode node = ScriptableObject.CreateInstance<AIFuzzyNode>();

			// Initial size 250 by 200. NodeGUI overwrites the width with 400 and the height with
			// 200 plus the popup offset on every draw.
			node.rect = new Rect(pos.x, pos.y, 250, 200);
			node.CreateInput("In", "AIFlow");
			node.CreateOutput("Out", "AIFlow");
			node.m_NodeEditorPopup_NodeType = new NodeEditorPopup();
			
			node.LowRulePopup = new NodeEditorPopup();
			node.MidRulePopup = new NodeEditorPopup();
			node.HighRulePopup = new NodeEditorPopup();

			node.m_SelectectedRegionPopup = new NodeEditorPopup();
			
			return node;
		}

	    /// <summary>
	    /// Evaluates this node against the current action first, so the confidences land on
	    /// AICanvasProxy.CurrentAction before traversal continues. Then it returns the node
	    /// connected to the output.
	    /// </summary>
	    public override AIGraphNode GetNextNode()
	    {
		    ExecuteAction();
		    Node nextNode = this;
		    // The `as` cast yields null when the connected node is not an AIGraphNode, and the
		    // caller gets that null.
		    nextNode = this.Output.GetNodeAcrossConnection();
		    return nextNode as AIGraphNode;
	    }

	    /// <summary>
	    /// Sets up the popup list style: white text, a new 2x2 texture as the hover and on-hover
	    /// background, and 4 pixels of padding on each side.
	    /// </summary>
	    protected void InitDraw()
	    {
		    this.listStyle.normal.textColor = Color.white;
		    Texture2D tex = new Texture2D(2, 2);
		    this.listStyle.onHover.background = this.listStyle.hover.background = tex;
		    this.listStyle.padding = new RectOffset(4, 4, 4, 4);
	    }
	    
	    /// <summary>
	    /// Rebuilds the parallel rule lists. NodeGUI calls this first, before the three
	    /// Draw*FuzzyElement methods index into them.
	    /// </summary>
	    protected void InitFuzzyRuleLists()
	    {
		    enumRuleValues = Enum.GetValues(typeof(EAIFuzzyRuleType)).Cast<int>().ToList();
		    enumRuleNames = Enum.GetNames(typeof(EAIFuzzyRuleType)).ToList();
	    }

		/// <summary>
		/// Redraws the whole node each GUI pass. In order, it sizes the rect for any open popup,
		/// draws the ports, the three peak and rule columns, the weight field, the node-type popup
		/// and, when relevant, the region popup.
		/// </summary>
		protected internal override void NodeGUI()
	    {
			InitFuzzyRuleLists();
			List<int> enumActionValues = Enum.GetValues(typeof(EAIFuzzyNodeType)).Cast<int>().ToList();
			List<string> enumActionNames = Enum.GetNames(typeof(EAIFuzzyNodeType)).ToList();
		    

			// The offset is recomputed from zero on each pass, so the node shrinks back once the
			// popups close.
			offset = 0;
			
			if (m_NodeEditorPopup_NodeType.isClickedComboButton)
			{
				offset = enumActionValues.Count*15;
			}
		 
		    int enumRegionCount = Enum.GetValues(typeof(ERegion)).Cast<int>().Count();

			// This assigns rather than adds, so when both popups are open the region list's height
			// wins.
			if (m_SelectectedRegionPopup.isClickedComboButton)
			{
				offset = enumRegionCount*15;
			}

		    rect = new Rect(rect.x, rect.y, 400, 200 + offset);

		   
		    // This index is replaced below by the popup's return value before it is used.
		    int actionIndex = enumActionValues.IndexOf((int)AIFuzzyNodeType);
		       
		    GUILayout.BeginHorizontal();
		    GUILayout.BeginVertical();
		    Inputs[0].DisplayLayout();
		    GUILayout.EndVertical();
		    GUILayout.BeginVertical();
		    Outputs[0].DisplayLayout();
		    GUILayout.EndVertical();
		    GUILayout.EndHorizontal();
		    
		    GUILayout.BeginHorizontal(GUI.skin.box);
		    DrawLowFuzzyElement();
		    DrawMidFuzzyElement();
		    DrawHighFuzzyElement();
		    GUILayout.EndHorizontal();
		    
		    // The weight field sits in a fixed area at x 100, y 5 inside the node, outside the
		    // layout flow used above.
		    GUILayout.BeginArea(new Rect(100, 5, 250, 20));
			GUILayout.BeginHorizontal();
			GUILayout.Label("weight of that node:");
			weight = RTEditorGUI.FloatField(weight);
			GUILayout.EndHorizontal();
		    GUILayout.EndArea();
			
			GUIContent[] actionNamesArray = new GUIContent[enumActionNames.Count];
		    for (int i = 0; i < enumActionNames.Count; i++)
		    {
			    actionNamesArray[i] = new GUIContent(enumActionNames[i]);
		    }
	    
		    var oldNodeType = AIFuzzyNodeType;
		    // The popup returns an index into actionNamesArray, which was built from the enum
		    // names in declaration order. enumActionValues, in the same order, turns that index
		    // back into the enum value.
		    actionIndex = m_NodeEditorPopup_NodeType.List(new Rect(25, 150, 200, 20), AIFuzzyNodeType.ToString(),  actionNamesArray, listStyle);
		    AIFuzzyNodeType = (EAIFuzzyNodeType)enumActionValues[actionIndex];

		    // A new node type may not use a region, and the region popup is only drawn for two
		    // types, so the selection is cleared to None on any type change.
		    if (oldNodeType != AIFuzzyNodeType)
		    {
			    SelectedRegion = ERegion.None;
		    }

		    DrawRegionToEvaluate();

	    }

	    /// <summary>
	    /// Draws the LowPeak field and the LowRule popup. The mid and high methods below are
	    /// identical except for their fields, their popup and the popup's x position (25, 158,
	    /// 280), which places each list under its own column.
	    /// </summary>
	    private void DrawLowFuzzyElement()
	    {
		    // Position of the stored rule within the enum lists, used to label the popup with the
		    // current rule name.
		    int ruleIndex= enumRuleValues.IndexOf((int)LowRule);
		    GUILayout.BeginVertical(GUI.skin.box);
		    GUILayout.BeginHorizontal();
		    GUILayout.Label("LowPeak");
		    LowPeak = RTEditorGUI.FloatField(GUIContent.none, LowPeak);
		    GUILayout.EndHorizontal();
		    GUIContent[] RuleframesnamesArray = new GUIContent[enumRuleNames.Count];
		    for (int i = 0; i < enumRuleNames.Count; i++) {
			    RuleframesnamesArray [i] = new GUIContent(enumRuleNames [i]);
		    }
		    
		    // Reserves vertical space in the layout, because the popup is drawn at an absolute
		    // rect rather than through GUILayout.
		    GUILayout.Space(35);
		    // The chosen index is mapped back through enumRuleValues, so the enum's numeric values
		    // need not be consecutive.
		    ruleIndex = LowRulePopup.List(new Rect(25, 55, 90, 20), enumRuleNames[ruleIndex], RuleframesnamesArray, listStyle);
		    LowRule = (EAIFuzzyRuleType)enumRuleValues[ruleIndex];
		    GUILayout.EndVertical();
	    }

	    private void DrawMidFuzzyElement()
	    {
		    // Same flow as the low column, for MidPeak and MidRule.
		    int ruleIndex= enumRuleValues.IndexOf((int)MidRule);
		    GUILayout.BeginVertical(GUI.skin.box);
		    GUILayout.BeginHorizontal();
		    GUILayout.Label("MidPeak");
		    MidPeak = RTEditorGUI.FloatField(GUIContent.none, MidPeak);
		    GUILayout.EndHorizontal();
		    GUIContent[] RuleframesnamesArray = new GUIContent[enumRuleNames.Count];
		    for (int i = 0; i < enumRuleNames.Count; i++) {
			    RuleframesnamesArray [i] = new GUIContent(enumRuleNames [i]);
		    }
		    
		    GUILayout.Space(35);
		    ruleIndex = MidRulePopup.List(new Rect(158, 55, 90, 20), enumRuleNames[ruleIndex], RuleframesnamesArray, listStyle);
		    MidRule = (EAIFuzzyRuleType)enumRuleValues[ruleIndex];
		    GUILayout.EndVertical();
	    }

	    private void DrawHighFuzzyElement()
	    {
		    // Same flow as the low column, for HighPeak and HighRule.
		    int ruleIndex= enumRuleValues.IndexOf((int)HighRule);
		    GUILayout.BeginVertical(GUI.skin.box);
		    GUILayout.BeginHorizontal();
		    GUILayout.Label("HighPeak");
		    HighPeak = RTEditorGUI.FloatField(GUIContent.none, HighPeak);
		    GUILayout.EndHorizontal();
		    GUIContent[] RuleframesnamesArray = new GUIContent[enumRuleNames.Count];
		    for (int i = 0; i < enumRuleNames.Count; i++) {
			    RuleframesnamesArray [i] = new GUIContent(enumRuleNames [i]);
		    }
		    
		    GUILayout.Space(35);
		    ruleIndex = HighRulePopup.List(new Rect(280, 55, 90, 20), enumRuleNames[ruleIndex],  RuleframesnamesArray, listStyle);
		    HighRule = (EAIFuzzyRuleType)enumRuleValues[ruleIndex];
		    GUILayout.EndVertical();
	    }

	    /// <summary>
	    /// Shows the region popup only for the two node types that read SelectedRegion. For every
	    /// other type the stored region is left as it is.
	    /// </summary>
	    private void DrawRegionToEvaluate()
	    {
		    List<int> enumRegionValues = Enum.GetValues(typeof(ERegion)).Cast<int>().ToList();
		    List<string> enumRegionNames = Enum.GetNames(typeof(ERegion)).ToList();
		    int regionIndex= enumRegionValues.IndexOf((int)SelectedRegion);

		    if (AIFuzzyNodeType == EAIFuzzyNodeType.EvaluateCloseChance ||
		        AIFuzzyNodeType == EAIFuzzyNodeType.EvaluateNumberOfMeepleByRegion)
		    {
			    GUIContent[] RegionNamesArray = new GUIContent[enumRegionNames.Count];

			    for (int i = 0; i < enumRegionNames.Count; i++)
			    {
				    RegionNamesArray[i] = new GUIContent(enumRegionNames[i]);
			    }
		    
			    GUILayout.Space(35);
			    // Labelled with the current region name. The returned index is mapped back through
			    // enumRegionValues in the same enum order.
			    regionIndex = m_SelectectedRegionPopup.List(new Rect(235, 150, 150, 20), enumRegionNames[regionIndex],
				    RegionNamesArray, listStyle);
			    SelectedRegion = (ERegion) enumRegionValues[regionIndex];

		    }
	    }

	    /// <summary>
	    /// Returns all per-run state to neutral before each evaluation, so results from a previous
	    /// action or node run cannot leak in. Memberships and confidences go to 0, customWeight to
	    /// 1 and skipSetconfidence to false.
	    /// </summary>
	    private void Init()
	    {
		    VeryUndesirableConfidence = 0f;
		    UndesirableConfidence = 0f;
		    DesirableConfidence = 0f;
		    VeryDesirableConfidence = 0f; 
		    FuzzyLow = 0;
		    FuzzyMid = 0;
		    FuzzyHigh = 0;
		    customWeight = 1;
		    skipSetconfidence = false;

	    }

	    /// <summary>
	    /// Runs the evaluation chosen by AIFuzzyNodeType, then records confidences unless the
	    /// evaluation already recorded them per player.
	    /// </summary>
	    private void ExecuteAction() {

		    Init();

		    // Cases with an empty body never call Fuzzify, so the memberships stay at Init's
		    // zeros. ApplyRule then returns early for every band, every flag in
		    // SetConfidentialValue is false, and nothing is added to the action.
		    switch (this.AIFuzzyNodeType) {
			    
			    case EAIFuzzyNodeType.EvaluateScoreForThisAction:
				    EvaluateScoreForThisAction();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateCalculatedScore:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleLeft:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateCloseChance:
				    EvaluateCloseChance();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateClosingValue:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateNumberTurnLeft:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMergeOpponentFeature:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePotentelScoreToMerge:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateNumberOfClosingCastleOnField:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateDistenceFromRoad:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateDistenceFromCastle:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePotentielPointForNotOwnedField:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateNumberOfMeepleByRegion:
				    EvaluateNumberOfMeepleByRegion();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateWillReturnMeeple:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateToKeepMeepleForLastRound:
				    EvaluateToKeepMeepleForLastRound();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLiberty:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayingLastMeeple:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayAbbeyMeeple:
				    EvaluatePlayAbbeyMeeple();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateTakeBackAbbot:
				    EvaluateTakeBackAbbot();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateChanceToCloseOwnCathedral:
				    EvaluateChanceToCloseOwnCathedral();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateChanceToCloseOthersCathedral:
				    EvaluateChanceToCloseOthersCathedral();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateChanceToCloseOwnInn:
				    EvaluateChanceToCloseOwnInn();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateChanceToCloseOthersInn:
				    EvaluateChanceToCloseOthersInn();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePointGivingToOhters:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayBigMeeple:
				    EvaluatePlayBigMeeple();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayPigMeeple:
				    EvaluatePlayPigMeeple();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayBuilderMeeple:
				    EvaluatePlayBuilderMeeple();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePlayOnBuilderRegion:
				    EvaluatePlayOnBuilderRegion();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateScoreGainForAttacks:
				    EvaluateScoreGainForAttacks();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleGainForAttacks:
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateScore:
				    EvaluateScore();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLeadersScore:
				    EvaluateLeadersScore();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateOthersScore:
				    EvaluateOthersScore();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLoosersScore:
				    EvaluateLoosersScore();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluatePotentielPointGain:
				    EvaluatePotentielPointGain();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLeadersPotentiel:
				    EvaluateLeadersPotentiel();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLoosersPotentiel:
				    EvaluateLoosersPotentiel();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateOthersPotentiel:
				    EvaluateOthersPotentiel();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateFreePosFeature:
				    EvaluateFreePosFeature();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateAttackAnchorChance:
				    EvaluateAttackAnchorChance();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLeadersAttackAnchorChance:
				    EvaluateLeadersAttackAnchorChance();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLoosersAttackAnchorChance:
				    EvaluateLoosersAttackAnchorChance();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateOthersAttackAnchorChance:
				    EvaluateOthersAttackAnchorChance();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateTakeBackMeeple:
				    EvaluateTakeBackMeeple();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLeadersMttc:
				    EvaluateLeadersMttc();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateLoosersMttc:
				    EvaluateLoosersMttc();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateOthersMttc:
				    EvaluateOthersMttc();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateCollectWine:
				    EvaluateCollectWine();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateCollectGrain:
				    EvaluateCollectGrain();
				    break;

			    case EAIFuzzyNodeType.EvaluateCollectCloth:
				    EvaluateCollectCloth();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateUnclaimRegion:
				    EvaluateUnclaimRegion();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateTakeBackMeepleLeaders:
				    EvaluateTakeBackMeepleLeaders();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateTakeBackMeepleLoosers:
				    EvaluateTakeBackMeepleLoosers();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateTakeBackMeepleOthers:
				    EvaluateTakeBackMeepleOthers();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleLost:
				    EvaluateMeepleLost();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleLostLeaders:
				    EvaluateMeepleLostLeaders();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleLostLoosers:
				    EvaluateMeepleLostLoosers();
				    break;
			    
			    case EAIFuzzyNodeType.EvaluateMeepleLostOthers:
				    EvaluateMeepleLostOthers();
				    break;
			    
				case EAIFuzzyNodeType.EvaluatePlayFairy:
					EvaluatePlayFairy();
					break;

				case EAIFuzzyNodeType.EvaluateDistanceFromDragon:
					EvaluateDistanceFromDragon();
					break;
				
				case EAIFuzzyNodeType.EvaluateDistanceFromDragonLeaders:
					EvaluateDistanceFromDragonLeaders();
					break;

				case EAIFuzzyNodeType.EvaluateDistanceFromDragonOthers:
					EvaluateDistanceFromDragonOthers();
					break;

				case EAIFuzzyNodeType.EvaluateDistanceFromDragonLoosers:
					EvaluateDistanceFromDragonLoosers();
					break;

		    }

		    // Single-value evaluations reach this point with skipSetconfidence false. Per-player
		    // loops set it to true after recording their own values.
		    if (!skipSetconfidence)
		    {
			    SetConfidentialValue();

		    }
	    }
	   
	    /// <summary>
	    /// Feeds the AI player's MeeplesValueVsDragonPos entry to Fuzzify. It returns without a
	    /// value when the board has no dragon and the current tile is not a volcano. If the dragon
	    /// is null but the tile is a volcano, the lookup still runs.
	    /// </summary>
	    private void EvaluateDistanceFromDragon()
	    {
		    if (AICanvasProxy.Board.m_Dragon == null &&
		        AICanvasProxy.Board.CurrentTileData.SpecialTileType != ETileSpecialType.Volcano)
			    return;

		    var distanceFromDragonRatio = AICanvasProxy.BoardDataByAction.MeeplesValueVsDragonPos[AICanvasProxy.AIPlayer];
		    
		    Fuzzify(distanceFromDragonRatio);
		}
	    
	    /// <summary>
	    /// Reads the dragon-position value for any player from the by-action board data, for the
	    /// per-player loops.
	    /// </summary>
	    private float CalculateDistanceFromDragonRatio(CarcPlayer player)
	    {
		    float distanceFromDragonRatio = AICanvasProxy.BoardDataByAction.MeeplesValueVsDragonPos[player];

		    return distanceFromDragonRatio;

	    }
	    
	    /// <summary>
	    /// Per-player pattern shared by many "others" methods. For each key it takes the player's
	    /// weight as customWeight, fuzzifies that player's value and records confidences at once.
	    /// Because the confidence fields are not reset between players, each record holds the
	    /// running maximum so far. An empty dictionary records nothing.
	    /// </summary>
	    private void EvaluateDistanceFromDragonOthers(Dictionary<AsmodeePlayer, float> othersRatio)
	    {
		    foreach (CarcPlayer player in othersRatio.Keys)
		    {
			    customWeight = othersRatio[player];
			    Fuzzify(CalculateDistanceFromDragonRatio(player));
			    skipSetconfidence = true;
			    SetConfidentialValue();
		    }
	    }
	    
	    
	    /// <summary>
	    /// Evaluates dragon distance for players in the leaders weight dictionary; the two methods
	    /// below use the loosers and neutral dictionaries.
	    /// </summary>
	    private void EvaluateDistanceFromDragonLeaders()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateDistanceFromDragonOthers(othersRatio);
	    }

	    private void EvaluateDistanceFromDragonLoosers()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateDistanceFromDragonOthers(othersRatio);
	    }

	    private void EvaluateDistanceFromDragonOthers()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateDistanceFromDragonOthers(othersRatio);
	    }
	    
		/// <summary>
		/// Fuzzifies a fixed 1 only when the action places a fairy meeple. Any other action leaves
		/// all memberships at zero and records nothing.
		/// </summary>
		private void EvaluatePlayFairy()
	    {
		    //si la fée est jouée on ajoute du poid pour forcer
		    AIPossibleAction actionEvaluated = AICanvasProxy.CurrentAction;
		    if(actionEvaluated.MeepleData != null && actionEvaluated.MeepleData.MeepleType == EMeepleType.Fairy)
		    {
			    Fuzzify(1f);              
		    }
	    }

		/// <summary>
		/// Reads a player's lost-meeple value from the by-action board data.
		/// </summary>
		private float CalculateMeeplesLostRatio(CarcPlayer player)
	    {
		    float meeplesLostRatio = AICanvasProxy.BoardDataByAction.GetMeepleLost(player);

		    return meeplesLostRatio;

	    }

		/// <summary>
		/// Skipped during the last turns; otherwise fuzzifies the AI player's own lost-meeple
		/// value, unweighted.
		/// </summary>
		private void EvaluateMeepleLost()
	    {
		    if (TheLastsTurns())
			    return;
		
		    Fuzzify(CalculateMeeplesLostRatio(AICanvasProxy.AIPlayer));
	    }
	    
		/// <summary>
		/// Same per-player weighting and recording pattern as the dragon-distance loop, applied to
		/// lost meeples.
		/// </summary>
		private void EvaluateMeepleLostOthers(Dictionary<AsmodeePlayer, float> othersRatio)
	    {
		    foreach (CarcPlayer player in othersRatio.Keys)
		    {
			    customWeight = othersRatio[player];
			    Fuzzify(CalculateMeeplesLostRatio(player));
			    skipSetconfidence = true;
			    SetConfidentialValue();
		    }
	    }
	    
		/// <summary>
		/// Last-turns guard, then lost meeples for the leaders dictionary; the next two methods use
		/// the loosers and neutral dictionaries.
		/// </summary>
		private void EvaluateMeepleLostLeaders()
	    {
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateMeepleLostOthers(othersRatio);
	    }

		private void EvaluateMeepleLostLoosers()
	    {
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateMeepleLostOthers(othersRatio);
	    }
	    
		private void EvaluateMeepleLostOthers()
	    {
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateMeepleLostOthers(othersRatio);
	    }
	    
		/// <summary>
		/// Cloth, grain and wine all go through EvaluateCollectGoods with their resource.
		/// </summary>
		private void EvaluateCollectCloth()
	    {
		    EvaluateCollectGoods(ETradersResources.Cloth);
	    }

		private void EvaluateCollectGrain()
	    {
		    EvaluateCollectGoods(ETradersResources.Grain);
	    }
	    
		private void EvaluateCollectWine()
	    {
		    EvaluateCollectGoods(ETradersResources.Wine);
	    }
	    
		/// <summary>
		/// Measures how close the AI player gets to the dominance threshold for one resource when
		/// castles close. It adds the resource count from the castle loop to the player's current
		/// stock and divides by the amount needed for dominance.
		/// </summary>
		private void EvaluateCollectGoods(ETradersResources resource)
		{		    
		    int playerResourceValue = AICanvasProxy.AIPlayer.NumberOfEachResource[resource];
		    int ResourceForDominance = AICanvasProxy.ResourceNeededToBeDominat(resource, AICanvasProxy.Board);
		    int ResourceInClosingRegion = 0;
	
		    foreach (var castle in AICanvasProxy.NewlyClosedCastleRegion)
		    {
			    ResourceInClosingRegion = castle.GetNumberOfCastleResources(resource);
		    }
		
		
		    // Fuzzifies only when the castle loop found a nonzero resource count. The ratio is
		    // clamped to 0..1: with 2 owned, 1 in the region and 5 needed, it is 0.6. Float
		    // division with a need of 0 and a positive sum gives infinity, which Clamp01 turns
		    // into 1.
		    if (ResourceInClosingRegion != 0)
		    {
			    Fuzzify(Mathf.Clamp01((float)(playerResourceValue + ResourceInClosingRegion)/(float)ResourceForDominance));
		    }
	    }   
	    
		/// <summary>
		/// Fuzzifies the UnOccupidePotentiel value from the by-action board data. It is skipped
		/// during the last turns and for actions that remove a meeple.
		/// </summary>
		private void EvaluateUnclaimRegion()
		{
		    if (TheLastsTurns())
			    return;
		    
		    if (AICanvasProxy.CurrentAction.RemoveMeeple)
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;

		    Fuzzify(boardByAction.UnOccupidePotentiel);
		}
	    
		/// <summary>
		/// Skipped during the last turns; otherwise fuzzifies the AI player's attack-anchor chance,
		/// unweighted.
		/// </summary>
		private void EvaluateAttackAnchorChance()
		{
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		
		    float attackAnchorChance = boardByAction.GetAttackAncoreChance(AICanvasProxy.AIPlayer);
		    
		    Fuzzify(attackAnchorChance);
		}
		/// <summary>
		/// Attack-anchor chance for the leaders dictionary; the next two methods use the loosers
		/// and neutral dictionaries, each with the last-turns guard.
		/// </summary>
		private void EvaluateLeadersAttackAnchorChance()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateOthersAttackAnchorChance(othersRatio);

		}
		
		private void EvaluateLoosersAttackAnchorChance()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateOthersAttackAnchorChance(othersRatio);
	    }
	    
		private void EvaluateOthersAttackAnchorChance()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateOthersAttackAnchorChance(othersRatio);
	    }
	    
		/// <summary>
		/// Per-player loop: each player's attack-anchor chance is fuzzified and recorded with that
		/// player's weight as customWeight.
		/// </summary>
		private void EvaluateOthersAttackAnchorChance(Dictionary<AsmodeePlayer, float> othersRatio)
		{
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;

		    foreach (var player in othersRatio.Keys)
		    {

			    float attackAnchorChance = boardByAction.GetAttackAncoreChance(player);
			    customWeight = othersRatio[player];
			    Fuzzify(attackAnchorChance);
			    skipSetconfidence = true;
			    SetConfidentialValue();
		    }
		}
		
		/// <summary>
		/// Counts how much meeple value the action returns to a player. It starts at -1 when the
		/// action places a meeple, to offset the one spent, and at 0 otherwise. It then adds 1 per
		/// Follower, 2 per BigFollower and 3 per Builder owned by the player in each closed castle,
		/// road or abbey region. Other meeple types add 0.
		/// </summary>
		private int GetMeepleTakeBackByAction(CarcPlayer player)
		{
		    int value = AICanvasProxy.CurrentAction.MeepleData != null? -1: 0;

		    foreach (var region in AICanvasProxy.ClosedRegionsByAction)
		    {
			    if (region is CastleRegion || region is RoadRegion || region is AbbeyRegion)
			    {
				    foreach (var meeple in region._Meeples)
				    {
					    if (meeple.Owner == player)
					    {

						    var point = 0;
						    
						    // Worked example: placing a meeple that closes a road holding one own
						    // Follower and a castle holding one own BigFollower gives -1 + 1 + 2 =
						    // 2.
						    switch (meeple.MeepleType)
						    {   
							    case EMeepleType.Follower:
								    point = 1;
								    break;
							    
							    case EMeepleType.BigFollower:
								    point = 2;
								    break;
							    
							    case EMeepleType.Builder:
								    point = 3;
								    break;
						    }

						    value += point;
					    }
				    }
			    }
		    }

		    return value;
	    }

		/// <summary>
		/// When the action gives back meeples, this fuzzifies how many followers would remain after
		/// subtracting the returned value. It does so only when the turns per player exceed the
		/// followers left.
		/// </summary>
		private void EvaluateTakeBackMeeple()
		{
		    if (TheLastsTurns())
			    return;
		    
		    int value = GetMeepleTakeBackByAction(AICanvasProxy.AIPlayer);

		    if (value > 0)
		    {

			    AICanvasProxy.AIPlayer.MeeplesLeft.TryGetValue(EMeepleType.Follower, out var nbrFollower);
			    AICanvasProxy.AIPlayer.MeeplesLeft.TryGetValue(EMeepleType.BigFollower, out var nbrBigFollower);
			    // TryGetValue leaves the count at its default when a key is missing, so a player
			    // without big followers contributes only its followers.
			    int maxMeeplesForTurn = (int)nbrFollower + (int)nbrBigFollower;               

			    if (AICanvasProxy.CurrentAction.MeepleSlot != null)
			    {
				    var currentMeeple = AICanvasProxy.CurrentAction.MeepleData;
				    foreach (var region in AICanvasProxy.NewlyOwnedRegions)
				    {
                        if(AICanvasProxy.ClosedRegionsByAction.Contains(region) && region._Meeples.Contains(currentMeeple))
						    break;
				    }                                             
			    }

			    // Example: 3 followers and 1 big follower give 4. With a take-back value of 2 and
			    // more than 4 turns per player, Fuzzify receives 2.
			    if (AICanvasProxy.NbrTurnByPlayer > maxMeeplesForTurn)
			    {
				    Fuzzify((maxMeeplesForTurn - value));
			    }
		    }
		    
		}

		private void EvaluateTakeBackMeepleLeaders()
		{
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateTakeBackMeepleOthers(othersRatio);
	    }
		
		private void EvaluateTakeBackMeepleLoosers()
		{
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateTakeBackMeepleOthers(othersRatio);
	    }
		
		private void EvaluateTakeBackMeepleOthers()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateTakeBackMeepleOthers(othersRatio);
	    }
	    
		/// <summary>
		/// Per-player version of EvaluateTakeBackMeeple. Only players with a positive take-back
		/// value and more turns per player than followers left are fuzzified and recorded with
		/// their weight. The others are skipped without recording.
		/// </summary>
		private void EvaluateTakeBackMeepleOthers(Dictionary<AsmodeePlayer, float> othersRatio)
		{
		    
		    if (TheLastsTurns())
			    return;
		    
		    foreach (CarcPlayer player in othersRatio.Keys)
		    {

			    var value = GetMeepleTakeBackByAction(player);

			    if (value > 0)
			    {

				    player.MeeplesLeft.TryGetValue(EMeepleType.Follower, out var nbrFollower);
				    player.MeeplesLeft.TryGetValue(EMeepleType.BigFollower, out var nbrBigFollower);
				    int maxMeeplesForTurn = (int)nbrFollower + (int)nbrBigFollower;

				    if (AICanvasProxy.NbrTurnByPlayer > maxMeeplesForTurn)
				    {
					    customWeight = othersRatio[player];
					    Fuzzify((maxMeeplesForTurn - value));
					    skipSetconfidence = true;
					    SetConfidentialValue();
				    }
			    }

		    }

		  
		}
		
		/// <summary>
		/// Skipped during the last turns; otherwise fuzzifies the AI player's MTTC value from the
		/// by-action board data.
		/// </summary>
		private void EvaluateFreePosFeature()
		{
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		
		    var MTTC = boardByAction.GetMTTCByPlayer(AICanvasProxy.AIPlayer);
		
		    Fuzzify(MTTC);
		}
		/// <summary>
		/// MTTC for the leaders dictionary; the next two methods use the neutral and loosers
		/// dictionaries.
		/// </summary>
		private void EvaluateLeadersMttc()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateMttcOthers(othersRatio);
		}
	    private void EvaluateOthersMttc()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateMttcOthers(othersRatio);
	    }
	    private void EvaluateLoosersMttc()
	    {
		    if (TheLastsTurns())
			    return;
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    Dictionary<AsmodeePlayer, float> othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateMttcOthers(othersRatio);
	    }
		
	    /// <summary>
	    /// Per-player MTTC loop, recording each player's weighted result as the loop goes.
	    /// </summary>
	    private void EvaluateMttcOthers(Dictionary<AsmodeePlayer, float> othersRatio)
		{
		    if (TheLastsTurns())
			    return;
		
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;

		    foreach (var player in othersRatio.Keys)
		    {
			    var MTTC = boardByAction.GetMTTCByPlayer(player);

			    customWeight = othersRatio[player];
			    Fuzzify(MTTC);
			    skipSetconfidence = true;
			    SetConfidentialValue();
		    }
		}


		/// <summary>
		/// Fuzzifies how much the action changes the AI player's margin. The margin is measured
		/// against the leader, or against the second best when the AI is at or above the leader's
		/// score. It is computed on the board before the action and on the board after it, and the
		/// change is passed on.
		/// </summary>
		private void EvaluateScore()
	    {

		    //need before and after
		    AiBoardData boardBefore = AICanvasProxy.BoardDataBefore; 
		    var action = boardBefore.GetPoint(AICanvasProxy.AIPlayer);
		    var difference = action - boardBefore.LeaderScore;
		    if (action >= boardBefore.LeaderScore)
		    {
			    difference = action - boardBefore.SecondBestScore;
		    }
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var actionNext = boardByAction.GetPoint(AICanvasProxy.AIPlayer);
		    var differenceNext = actionNext - boardByAction.LeaderScore;
		    if (actionNext >= boardByAction.LeaderScore)
		    {
			    differenceNext = actionNext - boardByAction.SecondBestScore;
		    }
		    
		    // Example: before, AI 30, leader 30, second 25 gives a margin of 5. After, AI 34,
		    // leader 34, second 28 gives 6, so the delta is 1. If the AI were at 20 with the
		    // leader at 30, the margin would be -10.
		    var delta = differenceNext - difference;
		    Fuzzify(delta);
	    }
	    
		/// <summary>
		/// Score comparison against the leaders dictionary; the next two methods use the neutral
		/// and loosers dictionaries.
		/// </summary>
		private void EvaluateLeadersScore()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateOthersScore(othersRatio);
	    }
		
		private void EvaluateOthersScore()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateOthersScore(othersRatio);
	    }
	    
		private void EvaluateLoosersScore()
	    {
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateOthersScore(othersRatio);
	    }
	    
		/// <summary>
		/// For each weighted player, fuzzifies how the gap between that player and the AI changes
		/// because of the action. The value is (other after - AI after) - (other before - AI
		/// before). For example, other 20 and AI 15 before, then other 22 and AI 21 after, gives 1
		/// - 5 = -4: the opponent's lead shrank by 4.
		/// </summary>
		private void EvaluateOthersScore(Dictionary<AsmodeePlayer, float> othersRatio)
		{
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    AiBoardData boardBefore = AICanvasProxy.BoardDataBefore;

		    var actionAI = boardByAction.GetPoint(AICanvasProxy.AIPlayer);
		    var beforeAI = boardBefore.GetPoint(AICanvasProxy.AIPlayer);

		    foreach (var player in othersRatio.Keys)
		    {
			    var actionOther = boardByAction.GetPoint(player);
			    var beforeOther = boardBefore.GetPoint(player);

			    if (othersRatio.ContainsKey(player))
			    {
				    customWeight = othersRatio[player];
			    }
			    Fuzzify((actionOther-actionAI)-(beforeOther-beforeAI));
			    skipSetconfidence = true;
			    SetConfidentialValue();

		    }
		}
		
		/// <summary>
		/// Same margin-change computation as EvaluateScore, but on potential points. It does
		/// nothing while the turns per player are 1 or fewer.
		/// </summary>
		private void EvaluatePotentielPointGain()
	    {
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		    AiBoardData boardBefore = AICanvasProxy.BoardDataBefore; 
		    var action = boardBefore.GetPotentielPoint(AICanvasProxy.AIPlayer);
		    var differenceScore = action - boardBefore.LeaderPotentielScore;
		    if (action >= boardBefore.LeaderPotentielScore)
		    {
			    differenceScore = action - boardBefore.SecondBestPotentielScore;
		    }
		    
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var actionNext = boardByAction.GetPotentielPoint(AICanvasProxy.AIPlayer);
		    
		    var differenceNextScore = actionNext - boardByAction.LeaderPotentielScore;
		    if (actionNext >= boardByAction.LeaderPotentielScore)
		    {
			    differenceNextScore = actionNext - boardByAction.SecondBestPotentielScore;
		    }
		    
		    var deltaScore = differenceNextScore - differenceScore;
		    
		    Fuzzify(deltaScore);
	    }
	    
		/// <summary>
		/// Potential-point comparison against the leaders dictionary; the next two methods use the
		/// neutral and loosers dictionaries, each skipped at 1 turn or fewer.
		/// </summary>
		private void EvaluateLeadersPotentiel()
	    {
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightLeadersScoreByPlayer;
		    EvaluateOthersPotentiel(othersRatio);
	    }
	    
		private void EvaluateOthersPotentiel()
	    {
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightNeutralScoreByPlayer;
		    EvaluateOthersPotentiel(othersRatio);
	    }
	    
		private void EvaluateLoosersPotentiel()
	    {
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    var othersRatio = boardByAction._WeightLoosersScoreByPlayer;
		    EvaluateOthersPotentiel(othersRatio);
	    }
	    
		/// <summary>
		/// Per-player potential-point gap change, with the same formula and weighting as
		/// EvaluateOthersScore.
		/// </summary>
		private void EvaluateOthersPotentiel(Dictionary<AsmodeePlayer, float> othersRatio)
		{
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		    AiBoardData boardByAction = AICanvasProxy.BoardDataByAction;
		    AiBoardData boardBefore = AICanvasProxy.BoardDataBefore;

		    var actionAI = boardByAction.GetPotentielPoint(AICanvasProxy.AIPlayer);
		    var beforeAI = boardBefore.GetPotentielPoint(AICanvasProxy.AIPlayer);

		    foreach (var player in othersRatio.Keys)
		    {
			    var actionOther = boardByAction.GetPotentielPoint(player);
			    var beforeOther = boardBefore.GetPotentielPoint(player);

			    if (othersRatio.ContainsKey(player))
			    {
				    customWeight = othersRatio[player];
			    }
			    
			    // Setting the flag before Fuzzify has the same effect as setting it after, because
			    // ExecuteAction only reads it once this method returns.
			    skipSetconfidence = true;
			    float deltaAction = (actionOther-actionAI);
			    float deltaBefore = (beforeOther-beforeAI);
			    float DeltaScore = deltaAction - deltaBefore;

			    Fuzzify(DeltaScore);
			    SetConfidentialValue();

		    }
		}
		
		/// <summary>
		/// For each attack that includes the AI, and for each other player in it, this weighs the
		/// AI's score gain minus that player's gain by the chance of drawing a matching tile. It
		/// then records with a weight that spreads the contributions evenly across opponents and
		/// attacks. It does nothing at 1 turn per player or fewer.
		/// </summary>
		private void EvaluateScoreGainForAttacks()
		{
		    if (AICanvasProxy.NbrTurnByPlayer <= 1)
			    return;
		
		    var attackList = AICanvasProxy.InfoAttack;
		    
		    float nbrAttack = attackList.Count;
		
		    if (nbrAttack > 0)
		    {
			    for (int attackIdx = 0; attackIdx < nbrAttack; attackIdx++)
			    {

				    var attack = attackList[attackIdx];

				    if (!attack.ScoreGainByPlayer.ContainsKey(AICanvasProxy.AIPlayer))
					    continue;
				    var AIScoreGainOnAttackRegion = attack.ScoreGainByPlayer[AICanvasProxy.AIPlayer];

				    foreach (var player in attack.ScoreGainByPlayer.Keys)
				    {
					    //skip calculation for player
					    if (player == AICanvasProxy.AIPlayer)
						    continue;

					    float probabilityToWinRegion = 0;
					    float nbrTileMatchingToCurrentAttackWithoutAI = attack.NumberOfTilesMatchingToAttack;
					    int nbrTileLeft = MonoSingleton<GameManager>.Instance.Game.Board.TileLeftCount;
					    // Integer division: 10 tiles left among 3 players gives 3 tiles per
					    // player.
					    int tilesByPlayer = nbrTileLeft / MonoSingleton<GameManager>.Instance.GameInfo.PlayerCount;
					    // probabilityToWinRegion is 1 - C(left - matching, perPlayer) / C(left,
					    // perPlayer), the chance that a hand of perPlayer tiles holds at least one
					    // matching tile. With 10 tiles left, 2 per player and 3 matching: C(10,2)
					    // = 45 and C(7,2) = 21, giving (45 - 21) / 45 ≈ 0.53.
					    ulong totalCombinaison = MathUtil.Combinaison(nbrTileLeft, tilesByPlayer);
					    ulong combinaisonWithoutNumberOfMatchingTile = MathUtil.Combinaison(
						    (int) (nbrTileLeft - nbrTileMatchingToCurrentAttackWithoutAI), tilesByPlayer);

					    //L’IA a une chance sur X de prendre la région avant son adversaire (X = nb de tuiles non déjà
					    // posées contenues dans la région / nb de tuiles total dans la ration).
					    //si la chance de pouvoir conqué une region est faible on ajoute moins de poids
					    if (totalCombinaison == 0)
					    {
						    probabilityToWinRegion = 0f;
					    }
					    else
					    {
						    probabilityToWinRegion = (float) (totalCombinaison - combinaisonWithoutNumberOfMatchingTile) /
						                             (float) (totalCombinaison);
					    }
					    float otherScoreGain = attack.ScoreGainByPlayer[player];

					    // Example: an AI gain of 8, an opponent gain of 3 and a probability of 0.5
					    // give 2.5.
					    float delta = ((AIScoreGainOnAttackRegion - otherScoreGain) * probabilityToWinRegion);

					    // A zero delta skips Fuzzify, so the memberships from the previous
					    // opponent stay in place for the record below.
					    if (delta != 0)
					    {
						    Fuzzify(delta);
					    }

					    // nbrAttack is a float, so this is float division. With 3 players in the
					    // attack and 2 attacks, customWeight is 1 / (2 × 2) = 0.25.
					    customWeight = 1 / ((attack.ScoreGainByPlayer.Count - 1) * nbrAttack);
					    skipSetconfidence = true;
					    SetConfidentialValue();
				    }
			    }
		    }
		}

		/// <summary>
		/// Looks for the first open castle with at least one cathedral that the AI partly owns. If
		/// its chance to close was at least 0.05 before the action or is at least 0.15 after, that
		/// after-value is fuzzified and the search stops. A qualifying castle below both thresholds
		/// is passed over and the search continues.
		/// </summary>
		private void EvaluateChanceToCloseOwnCathedral()
	    {

		    var allRegion = AICanvasProxy.AllRootRegions;
		foreach (var region in allRegion)
		 {
			 var valueBefore = AICanvasProxy.BoardDataBefore.GetChanceToClose(region);
			 var valueByaction = AICanvasProxy.BoardDataByAction.GetChanceToClose(region);

			 if (!region.IsRegionClosed() && region is CastleRegion &&
			     (region  as CastleRegion).NumberOfCathedral >= 1 &&
			     region.GetRegionOwners().Contains(AICanvasProxy.AIPlayer))
			 {
				 if (valueBefore >= 0.05f || valueByaction >= 0.15f)
				 {
					 Fuzzify(valueByaction); 
					 break;
				 }
					
				    
			 }
			    
		 }
	    }

		/// <summary>
		/// Looks for the first cathedral castle owned only by other players whose chance to close
		/// is at least 0.15, before or after. It fuzzifies the after-value if the castle is still
		/// open, or if this action closed it. An already closed castle that this action did not
		/// close stops the search without a value.
		/// </summary>
		private void EvaluateChanceToCloseOthersCathedral()
	    {
		    var allRegion = AICanvasProxy.Board.BoardState.GetAllRootRegions();
		    foreach (var region in allRegion)
		    {
			    var valueBefore = AICanvasProxy.BoardDataBefore.GetChanceToClose(region);
			    var valueByaction = AICanvasProxy.BoardDataByAction.GetChanceToClose(region);

			    if (region is CastleRegion &&
			        (region as CastleRegion).NumberOfCathedral >= 1 &&
			        !region.GetRegionOwners().Contains(AICanvasProxy.AIPlayer) &&
			        region.GetRegionOwners().Count != 0)
			    {
				    if (valueBefore >= 0.15f || valueByaction >= 0.15f)
				    {
					    if (!region.IsRegionClosed())
					    {
						    Fuzzify(valueByaction);
					    }
					    else if (AICanvasProxy.ClosedRegionsByAction.Contains(region))
					    {
						    Fuzzify(valueByaction);
					    }

					    break;
				    }


			    }

		    }
	    }
		/// <summary>
		/// Candidates are the roads newly extended or closed by the action plus newly created
		/// regions. The first road with an inn that the AI owns ends the loop, and is fuzzified
		/// only if its before or after chance to close reaches 0.15.
		/// </summary>
		private void EvaluateChanceToCloseOwnInn()
		{
		    var allRegion =  new List<Region>();
			allRegion.AddRange(AICanvasProxy.NewlyExpendedRoadRegion);
			allRegion.AddRange(AICanvasProxy.NewlyCreatedRegion);
			allRegion.AddRange(AICanvasProxy.NewlyClosedRoadRegion);
			foreach (var region in allRegion)
			 {
				 if (region is RoadRegion &&
				     (region as RoadRegion).NumberOnInns >= 1 &&
				     region.GetRegionOwners().Contains(AICanvasProxy.AIPlayer))
				 {
					 var valueBefore = AICanvasProxy.BoardDataBefore.GetChanceToClose(region);
					 var valueByaction = AICanvasProxy.BoardDataByAction.GetChanceToClose(region);

					 if (valueBefore >= 0.15f || valueByaction >= 0.15f)
					 {
						 Fuzzify(valueByaction);
					 }
					
					 break;
				    
				 }
			    
			 }
	    }

		/// <summary>
		/// Same flow as the own-inn check, for inn roads owned only by other players, drawn from
		/// newly extended and newly created regions only.
		/// </summary>
		private void EvaluateChanceToCloseOthersInn()
		{
		    var allRegion =  new List<Region>();
			allRegion.AddRange(AICanvasProxy.NewlyExpendedRoadRegion);
			allRegion.AddRange(AICanvasProxy.NewlyCreatedRegion);
		    foreach (var region in allRegion)
		    {
			    if (region is RoadRegion &&
			        (region as RoadRegion).NumberOnInns >= 1 &&
			        !region.GetRegionOwners().Contains(AICanvasProxy.AIPlayer) &&
			        region.GetRegionOwners().Count != 0)
			    {
				    var valueBefore = AICanvasProxy.BoardDataBefore.GetChanceToClose(region);
				    var valueByaction = AICanvasProxy.BoardDataByAction.GetChanceToClose(region);

				    if (valueBefore >= 0.15f || valueByaction >= 0.15f)
				    {
					    Fuzzify(valueByaction);
				    }
				
					break;

				}

		    }
	    }
		
		/// <summary>
		/// Applies when the AI has no abbot available but one sits on a slot, and the action
		/// removes a meeple without placing one. It fuzzifies the remaining garden and abbey tiles
		/// divided by the opponent count, taken as the player count minus one. It is skipped in the
		/// last turns.
		/// </summary>
		private void EvaluateTakeBackAbbot()
		{
		    if (AICanvasProxy.IsLastsTurns)
			    return;
		
		    if (!AICanvasProxy.AIPlayer.HasMeepleTypeAvailable(EMeepleType.Abbot) && AICanvasProxy.AIAgent.MeepleSlotWithAbbot != null && AICanvasProxy.CurrentAction.RemoveMeeple && AICanvasProxy.CurrentAction.MeepleSlot == null)
		    {
			    int nbrOpponentsWithPossibleSlot = MonoSingleton<GameManager>.Instance.GameInfo.PlayersBySlotIndex.Count - 1;
			    float nbrPiecePossibleToBePlayedByOpponents = (AICanvasProxy.GetRemainingGardenAbbeyTiles()/nbrOpponentsWithPossibleSlot);
			    Fuzzify(nbrPiecePossibleToBePlayedByOpponents);
		    }
		}
		
		/// <summary>
		/// When the action's slot is an abbey or garden and the AI still has an abbot, it changes
		/// the action's meeple to an Abbot as a side effect, then fuzzifies a fixed 0.1. Any other
		/// action contributes nothing.
		/// </summary>
		private void EvaluatePlayAbbeyMeeple()
		{
		    MeepleSlot meepleSlot = AICanvasProxy.CurrentAction.MeepleSlot;

		    if (meepleSlot != null)
		    {
			    if (meepleSlot.MeepleSlotType == EMeepleSlotType.Abbey || meepleSlot.MeepleSlotType == EMeepleSlotType.Garden)
			    {
				    if (AICanvasProxy.AIPlayer.MeeplesLeft.ContainsKey(EMeepleType.Abbot) && (int)AICanvasProxy.AIPlayer.MeeplesLeft[EMeepleType.Abbot] > 0)
				    {

					    AICanvasProxy.CurrentAction.MeepleData.MeepleType = EMeepleType.Abbot;
					    Fuzzify(0.1f);
				    }
			    }
		    }
		}

		/// <summary>
		/// When a big follower is placed, finds the first newly owned, still open region holding
		/// one. It returns without a value if that region is under attack. Otherwise it fuzzifies
		/// pointes, which stays 0 here, so the result depends on where 0 lies among the peaks.
		/// </summary>
		private void EvaluatePlayBigMeeple()
		{
		    float pointes = 0;
		    AIPossibleAction action = AICanvasProxy.CurrentAction;
		    
		    if (action.MeepleSlot != null &&
		        action.MeepleData.MeepleType == EMeepleType.BigFollower &&
		        !action.RemoveMeeple)
		    {
			    foreach (var region in AICanvasProxy.NewlyOwnedRegions)
			    {
				    if (region.HasMeepleType(EMeepleType.BigFollower) &&
				        !AICanvasProxy.ClosedRegionsByAction.Contains(region))
				    {
					    if (region.AttackedRegion.Count > 0)
						    return;

					    Fuzzify(pointes);
					    break;
				    }
			    }

		    }
		    
		}
		
		/// <summary>
		/// When a pig is placed, fuzzifies the number of closed castles bordering the root of the
		/// first newly extended field that holds a pig.
		/// </summary>
		private void EvaluatePlayPigMeeple()
		{
		    
		    var currentMeepleSlot = AICanvasProxy.CurrentAction.MeepleSlot;
		    var currentMeeple = currentMeepleSlot != null? AICanvasProxy.CurrentAction.MeepleData: null;
		    var newFieldRegion = AICanvasProxy.GetNewExtendedRegion(typeof(FieldRegion));
		    
		    if (currentMeepleSlot != null && currentMeeple.MeepleType == EMeepleType.Pig)
		    {
			    //newFieldRegion include all new owned segment field

			    foreach (var region in newFieldRegion)
			    {
				    if (region.HasMeepleType(EMeepleType.Pig))
				    {

					    var rootFieldRegion = (region as MergeableRegion).GetRootRegion() as FieldRegion;
					    Fuzzify(rootFieldRegion._ClosedCastle.Count);

					    break;

				    }
			    }
		    }
		}
		
		/// <summary>
		/// Fuzzifies 1 when a newly extended road or castle holds one of the AI's builders. It is
		/// skipped in the last turns, when the AI already has a double turn, and when the action
		/// itself places a builder.
		/// </summary>
		private void EvaluatePlayOnBuilderRegion()
		{
		    if (TheLastsTurns())
			    return;
		   
			if (AICanvasProxy.AIPlayer.HasDoubleTurn || (AICanvasProxy.CurrentAction.MeepleSlot != null && 	AICanvasProxy.CurrentAction.MeepleData.MeepleType == EMeepleType.Builder))
				return; 

			var newRegions = AICanvasProxy.GetNewExtendedRegion(typeof(RoadRegion));
		    newRegions.AddRange(AICanvasProxy.GetNewExtendedRegion(typeof(CastleRegion)));
		    
		    foreach (var region in newRegions)
		    {
			    foreach (var meeple in region._Meeples)
			    {
				    if (meeple.Owner == AICanvasProxy.AIPlayer && meeple.MeepleType == EMeepleType.Builder)
				    {
					    Fuzzify(1);
					    return;
				    }
			    }           
		    }
			   
		}
		
		/// <summary>
		/// When a builder is placed, fuzzifies the chance to close of the first newly extended road
		/// or castle that holds a builder and is not closed by this action.
		/// </summary>
		private void EvaluatePlayBuilderMeeple()
		{

			var currentMeepleSlot = AICanvasProxy.CurrentAction.MeepleSlot;
		    var currentMeeple = currentMeepleSlot != null? AICanvasProxy.CurrentAction.MeepleData: null;
		    var newRegions = AICanvasProxy.GetNewExtendedRegion(typeof(RoadRegion));
		    newRegions.AddRange(AICanvasProxy.GetNewExtendedRegion(typeof(CastleRegion)));
		    
		    if (currentMeepleSlot != null && currentMeeple.MeepleType == EMeepleType.Builder)
		    {
			    //newRegions include all extended segment

			    foreach (var region in newRegions)
			    {
				    if (region.HasMeepleType(EMeepleType.Builder) &&
				        !AICanvasProxy.ClosedRegionsByAction.Contains(region))
				    {
					    Fuzzify(region.ChanceToClose());
					    break;
				    }
			    }
		    }
			   
		}
		
		/// <summary>
		/// Sums the on-board score of the AI-owned root regions touched by the placed tile and
		/// slot, and fuzzifies the sum only when a meeple slot is chosen. Any owned region under
		/// attack, or one already closed with the placed meeple in it, abandons the evaluation
		/// without a value.
		/// </summary>
		private void EvaluateScoreForThisAction()
		{
		    if (TheLastsTurns())
			    return;

		    AIPossibleAction action = AICanvasProxy.CurrentAction;
		   
		    if (action.RemoveMeeple)
			    return;
		    
		    //si on joue la fée on ne fait pas les calculs
		    if (action.MeepleData != null && action.MeepleData.MeepleType == EMeepleType.Fairy)
			    return;
		    
		    MeepleSlot meepleSlot = action.MeepleSlot;
		    MeepleData meepleData = action.MeepleData;
		    
		    float point = 0;
			
		    var allRootRegion = AICanvasProxy.Board.BoardState.GetRootRegionByTile(AICanvasProxy.CurrentAction.TileKey,
			    action.MeepleSlot);

		    foreach (var region in allRootRegion)
		    {

			    if (region.GetRegionOwners().Contains(AICanvasProxy.AIPlayer))
			    {
				    if (region.AttackedRegion.Count > 0)
					    return;
				    
				    if (meepleSlot != null && region.IsRegionClosed() && region._Meeples.Contains(meepleData))
				    {
					    return;
				    }

				    point += region.ScoreOnboard;
			    }

		    }

		    //on trie le score si la tuile n'est pas poser
		    if (meepleSlot != null)
		    {
			    Fuzzify(point);
		    }
		}
		
		/// <summary>
		/// For an action placing a follower or big follower, fuzzifies how many such meeples would
		/// remain after this one. It is skipped if the action closes any region the AI owns, since
		/// that returns meeples. Example: 4 followers and 1 big follower give 5, so Fuzzify gets 4.
		/// </summary>
		private void EvaluateToKeepMeepleForLastRound()
		{
		    AIPossibleAction action = AICanvasProxy.CurrentAction;
		   
		    if (action.RemoveMeeple || TheLastsTurns() || (action.MeepleData != null && action.MeepleData.MeepleType == EMeepleType.Fairy))
			    return;

		    if (AICanvasProxy.CurrentAction.MeepleSlot != null)
		    {
			    var meepleType = action.MeepleData.MeepleType;

			    if (meepleType == EMeepleType.BigFollower || meepleType == EMeepleType.Follower)
			    {
				    int totalMeepleMax = AICanvasProxy.AIPlayer.MeepleCountLeft;
				    int nrbFollower = (int) AICanvasProxy.AIPlayer.MeeplesLeft[EMeepleType.Follower];
				    
				    if(AICanvasProxy.AIPlayer.MeeplesLeft.ContainsKey(EMeepleType.BigFollower))
					    nrbFollower += (int) AICanvasProxy.AIPlayer.MeeplesLeft[EMeepleType.BigFollower];

				    var closedRegions = AICanvasProxy.ClosedRegionsByAction;
				    foreach (var closedRegion in closedRegions)
				    {
					    if (closedRegion.IsOwner(AICanvasProxy.AIPlayer))
						    return;
				    }
				    
				    Fuzzify(nrbFollower-1);

			    }
		    }
		}

		/// <summary>
		/// Wrapper over AICanvasProxy.IsLastsTurns, used as the early-exit guard by most
		/// evaluations.
		/// </summary>
		private bool TheLastsTurns()
		{
			return AICanvasProxy.IsLastsTurns;
		}
		
		/// <summary>
		/// Fuzzifies the chance to close of the first region of the chosen type among the current
		/// action's regions. The type is SelectedRegion, or the placed meeple's slot type when the
		/// selection is None. Fields are skipped. When no region matches, Fuzzify still receives 0.
		/// </summary>
		private void EvaluateCloseChance()
	    {

		    if (TheLastsTurns())
			    return;
		    
		    //Calcule the chance for region to close

		    AIPossibleAction action = AICanvasProxy.CurrentAction;

		    ERegion region = SelectedRegion;
		    
		    if (SelectedRegion == ERegion.None && 
			    action.MeepleSlot != null && 
			    !action.RemoveMeeple)
		    {
			    // The conversion runs only when a meeple is placed. With no selection and no slot,
			    // region stays None and usually matches nothing.
			    region = Converter.ConvertMeepleSlotTypeToRegionType(action.MeepleSlot.MeepleSlotType);
		    }
		    if (region == ERegion.Field)
			    return; 

		    Region slectedRegion = null;
		    float chanceToClose = 0; 
		    
		    var allRegions = AICanvasProxy.GetAllRegionForCurrentAction();
		    
		    foreach (var testRegion in allRegions)
		    {
			
			    if (testRegion.RegionType == region)
			    {
				    slectedRegion = testRegion;
				    break;
				    
			    }
		    }

		    if (slectedRegion != null)
		    {
			    chanceToClose = AICanvasProxy.BoardDataByAction.GetChanceToClose(slectedRegion);
		    }

		    Fuzzify(chanceToClose);

	    }
	    
		/// <summary>
		/// Counts the AI-owned regions of the chosen type that still tie up a meeple, per
		/// NeedCountMeppleByRegion, and fuzzifies the count. The type comes from SelectedRegion or
		/// the placed slot. It is skipped when the action removes a meeple, places a fairy, places
		/// no meeple, or falls in the last turns.
		/// </summary>
		private void EvaluateNumberOfMeepleByRegion()
		{
		    AIPossibleAction action = AICanvasProxy.CurrentAction;
		   
		    if (action.RemoveMeeple || TheLastsTurns() || (action.MeepleData != null && action.MeepleData.MeepleType == EMeepleType.Fairy))
			    return;

		    if (AICanvasProxy.CurrentAction.MeepleSlot != null)
		    {

			    ERegion slectedRegion = SelectedRegion;
		    
			    if (SelectedRegion == ERegion.None)
			    {
				    slectedRegion = Converter.ConvertMeepleSlotTypeToRegionType(AICanvasProxy.CurrentAction.MeepleSlot.MeepleSlotType);
			    }


			    var newlyOwnedRegion = AICanvasProxy.NewlyOwnedRegions;

			    // The evaluation is abandoned if a newly owned region of that type is already
			    // closed with the placed meeple in it, or is under attack.
			    foreach (var region in newlyOwnedRegion)
			    {
				    if (region.RegionType == slectedRegion)
				    {
					    if ((region.IsRegionClosed() &&  region._Meeples.Contains(AICanvasProxy.CurrentAction.MeepleData)) || (region.AttackedRegion.Count > 0))
						    return;
				    }
			    }
			
			    var allRegionsOwnedBy = AICanvasProxy.RegionsOwnedByPlayer;
			    var nbrMeepleByRegion = 0;

			    foreach (var region in allRegionsOwnedBy)
			    {
				    if (region.RegionType == slectedRegion && NeedCountMeppleByRegion(region))
				    {
					    nbrMeepleByRegion++;
				    }
			    }
			
			    Fuzzify(nbrMeepleByRegion);

		    }
	    }

		/// <summary>
		/// Decides whether a region counts as still holding a meeple. Reduced, it returns open and
		/// (not a closing type, or chance to close above 0, or the action's meeple is in it).
		/// Castles, roads and abbeys without an abbot being placed are the closing types. A road
		/// with no open edges and no inn counts as having no chance.
		/// </summary>
		private bool NeedCountMeppleByRegion(Region region)
		{
		    AIPossibleAction action = AICanvasProxy.CurrentAction;

		    bool isClosed = region.IsRegionClosed();

		    bool isCastle = region.RegionType == ERegion.Castle;
		    bool isAbbey = region.RegionType == ERegion.Abbey;
		    bool isRoad = region.RegionType == ERegion.Road;
		    bool isRoadInn = isRoad && (region as RoadRegion).NumberOnInns > 0;
		    bool isRoadNull = isRoad && region.NumberOfOpenEdges() <= 0 && !isRoadInn;


		    bool currentActionIsMeepleAction = action.MeepleSlot != null &&
		                                       !action.RemoveMeeple &&
		                                       !(action.MeepleData.MeepleType == EMeepleType.Fairy);

		    bool playAbbot = currentActionIsMeepleAction &&
		                     action.MeepleData.MeepleType == EMeepleType.Abbot &&
		                     isAbbey;

		    bool RegionRessourceForCloser = isCastle || isRoad || (isAbbey && !playAbbot);
		    
		    // Example: an open castle with chance 0.3 counts. With chance 0 it counts only if the
		    // meeple just placed is in it.
		    bool chanceForRegionToBeClosed = AICanvasProxy.BoardDataByAction.GetChanceToClose(region) <= 0
		                                     || isRoadNull;
		    
		    bool meepleInRegion = currentActionIsMeepleAction &&
		                          region._Meeples.Contains(action.MeepleData) &&
		                          chanceForRegionToBeClosed;

		    bool isOccupidByOpponent = region.GetRegionPlayers().Count > 1;
		    
		    //trois cas 
		    //si la region est closed
		    //si la region est ouverte mais chance pour que la region ai deja été closed
		    //si on a atterie sur la region avec un meeple
		    return !isClosed && ((!RegionRessourceForCloser) || (RegionRessourceForCloser && (!chanceForRegionToBeClosed || (chanceForRegionToBeClosed && meepleInRegion))));

	    }

		#region FUZZY_SYSTEM
	    
	    /// <summary>
	    /// Turns the current memberships into weighted confidences through the three rules, then
	    /// appends to the action every category whose rule received a nonzero membership.
	    /// Per-player loops call this once per player, so the same action can receive several
	    /// entries.
	    /// </summary>
	    protected void SetConfidentialValue() 
	    {
		    ApplyRule(LowRule, FuzzyLow);
		    ApplyRule(MidRule, FuzzyMid);
		    ApplyRule(HighRule, FuzzyHigh);

		    // Each flag is true when some band mapped to that category has a nonzero membership,
		    // mirroring the Value == 0 early return in ApplyRule.
		    bool isCalculationCorrect = (LowRule == EAIFuzzyRuleType.VeryUndesirable && FuzzyLow != 0) ||
		                                (MidRule == EAIFuzzyRuleType.VeryUndesirable && FuzzyMid != 0) ||
		                                (HighRule == EAIFuzzyRuleType.VeryUndesirable && FuzzyHigh != 0);

		    bool isCalculationWrong = (LowRule == EAIFuzzyRuleType.Undesirable && FuzzyLow != 0) ||
		                              (MidRule == EAIFuzzyRuleType.Undesirable && FuzzyMid != 0) ||
		                              (HighRule == EAIFuzzyRuleType.Undesirable && FuzzyHigh != 0);

		    bool isCalculationPositive = (LowRule == EAIFuzzyRuleType.Desirable && FuzzyLow != 0) ||
		                                 (MidRule == EAIFuzzyRuleType.Desirable && FuzzyMid != 0) ||
		                                 (HighRule == EAIFuzzyRuleType.Desirable && FuzzyHigh != 0);

		    bool iCalculationVeryPositive = (LowRule == EAIFuzzyRuleType.VeryDesirable && FuzzyLow != 0) ||
		                                    (MidRule == EAIFuzzyRuleType.VeryDesirable && FuzzyMid != 0) ||
		                                    (HighRule == EAIFuzzyRuleType.VeryDesirable && FuzzyHigh != 0);
		    
		    String valueUndesirable = isCalculationWrong ? ": Undesirable = " + UndesirableConfidence : ": ";
		    String valueDesirable = isCalculationPositive ? " Desirable = " + DesirableConfidence : " ";
		    String valueVeryDesirable = iCalculationVeryPositive ? " VeryDesirable = " + VeryDesirableConfidence : string.Empty;

		    
		    //information to log
		    

		    if (isCalculationCorrect || isCalculationWrong || isCalculationPositive || iCalculationVeryPositive)
		    {
			    // The vector holds the four confidences in the order very undesirable,
			    // undesirable, desirable, very desirable.
			    AICanvasProxy.CurrentAction.m_AiInfo.AddConfidenceValues(new Vector4(VeryUndesirableConfidence, UndesirableConfidence, DesirableConfidence, VeryDesirableConfidence));
		    }
		    
		    if (isCalculationCorrect)
		    {
			    AICanvasProxy.CurrentAction.VeryUndesirableConfidences.Add(VeryUndesirableConfidence);
		    }

		    if (isCalculationWrong)
		    {
			    AICanvasProxy.CurrentAction.UndesirableConfidences.Add(UndesirableConfidence);
		    }

		    if (isCalculationPositive)
		    {
			    AICanvasProxy.CurrentAction.DesirableConfidences.Add(DesirableConfidence);
		    }

		    if (iCalculationVeryPositive)
		    {
			    AICanvasProxy.CurrentAction.VeryDesirableConfidences.Add(VeryDesirableConfidence);
		    }

			 
	    }

	    /// <summary>
	    /// Converts inputValue into three memberships over ramps set by the peaks. Below LowPeak,
	    /// low is 1. Between LowPeak and MidPeak, low falls from 1 to 0 and mid rises. Between
	    /// MidPeak and HighPeak, mid falls and high rises. Above HighPeak, high is 1. With peaks 0,
	    /// 10, 20: input 5 gives low 0.5, mid 0.5; input 15 gives mid 0.5, high 0.5.
	    /// </summary>
	    public void Fuzzify(float inputValue)
	    {
		    // Keeps the peaks strictly increasing so neither ramp divides by zero.
		    if (MidPeak <= LowPeak)
		    {
			    MidPeak = LowPeak + 0.01f;
		    }

		    if (HighPeak <= MidPeak)
		    {
			    HighPeak = MidPeak + 0.01f;
		    }

		    // The outer cases need their rule to be set. An input below LowPeak with LowRule None,
		    // or above HighPeak with HighRule None, falls to the final branch and gives all zeros.
		    if (inputValue < LowPeak && LowRule != EAIFuzzyRuleType.None)
		    {
			    FuzzyLow = 1;
			    FuzzyMid = 0;
			    FuzzyHigh = 0;
		    }
		    else if (LowPeak <= inputValue && inputValue <= MidPeak)
		    {
			    if (LowRule != EAIFuzzyRuleType.None)
			    {
				    FuzzyLow = 1 - (inputValue - LowPeak) / (MidPeak - LowPeak);
			    }
			    if (MidRule != EAIFuzzyRuleType.None)
			    {
				    // The denominator is negative because LowPeak < MidPeak, so this is negative.
				    // The Abs below makes it positive: input 5 with peaks 0 and 10 gives -0.5,
				    // then 0.5.
				    FuzzyMid = (inputValue - LowPeak) / (LowPeak - MidPeak);
			    }
			    FuzzyHigh = 0;
		    }
		    else if (MidPeak < inputValue && inputValue <= HighPeak)
		    {
			    FuzzyLow = 0;
			    if (MidRule != EAIFuzzyRuleType.None)
			    {
				    FuzzyMid = 1 - (inputValue - MidPeak) / (HighPeak - MidPeak);
			    }
			    if (HighRule != EAIFuzzyRuleType.None)
			    {
				    // Negative for the same reason as the mid ramp, and turned positive by the Abs
				    // below.
				    FuzzyHigh = (inputValue - MidPeak) / (MidPeak - HighPeak);
			    }
		    }
		    else if (inputValue > HighPeak && HighRule != EAIFuzzyRuleType.None)
		    {
			    FuzzyLow = 0;
			    FuzzyMid = 0;
			    FuzzyHigh = 1;
		    }
		    else
		    {
			    FuzzyLow = 0;
			    FuzzyMid = 0;
			    FuzzyHigh = 0;
		    }

		    FuzzyLow = Mathf.Abs(FuzzyLow);
		    FuzzyMid = Mathf.Abs(FuzzyMid);
		    FuzzyHigh = Mathf.Abs(FuzzyHigh);
		    
		    // The fuzzy trace is logged on the action only when at least one membership is
		    // nonzero.
		    if(FuzzyLow != 0 || FuzzyMid != 0 || FuzzyHigh != 0)
		    {
			    AICanvasProxy.CurrentAction.m_AiInfo.AddFuzzyValues(AIFuzzyNodeType, new Vector4(inputValue, FuzzyLow, FuzzyMid, FuzzyHigh));
		    }

	    }
	    
	    

	    /// <summary>
	    /// Scales one membership by customWeight and weight, and raises the confidence field for
	    /// the rule's category if the result is larger. Rule None matches no case and is ignored,
	    /// and a zero membership returns at once.
	    /// </summary>
	    protected void ApplyRule(EAIFuzzyRuleType type, float Value) {
	
		    if(Value == 0)
			    return; //this isn't jet important, no need to calculate OR to try and replace the old value
		
		    // Example: a membership of 0.5, a customWeight of 0.25 and a weight of 2 give 0.25,
		    // which replaces the category's confidence only if that is below 0.25.
		    Value *= customWeight * weight;

		    switch (type) 
		    {
			    case EAIFuzzyRuleType.VeryUndesirable:
				    if (VeryUndesirableConfidence < Value) 
				    {
					    VeryUndesirableConfidence = Value;
				    }
				    break;
			    case EAIFuzzyRuleType.Undesirable:
				    if (UndesirableConfidence < Value) 
				    {
					    UndesirableConfidence = Value;
				    }
				    break;
			    case EAIFuzzyRuleType.Desirable:
				    if (DesirableConfidence < Value) 
				    {
					    DesirableConfidence = Value;
				    }
				    break;
			    case EAIFuzzyRuleType.VeryDesirable:
				    if (VeryDesirableConfidence < Value) 
				    {
					    VeryDesirableConfidence = Value;
				    }
				    break;
		    }
	    }

		#endregion

    }
	
}
