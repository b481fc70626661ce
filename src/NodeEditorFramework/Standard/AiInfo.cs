using System.Collections.Generic;
using UnityEngine;

namespace NodeEditorFramework.Standard
{
    /// <summary>
    /// What the AI learnt about one candidate action, kept for its choice and for the debug view.
    /// </summary>
    public class AiInfo
    {
        public bool ShowInfo;
        public float FinalScore;
        // Summed confidences: x VeryUndesirable, y Undesirable, z Desirable, w VeryDesirable.
        public Vector4 CompiledConfidence;
        public float PointGain;
        public float LeadPointGain;
        public float PotentielPointGain;
        public float LeadPotentielPointGain;
        public BoardPosition AttackOrigin;
        public BoardPosition AttackTarget;
        // One entry per fuzzy node walked, in the same order in the three lists.
        public List<EAIFuzzyNodeType> FuzzyNodes = new List<EAIFuzzyNodeType>();
        public List<Vector4> FuzzyValues = new List<Vector4>();
        public List<Vector4> FuzzyConfidenceValues = new List<Vector4>();

        public void AddFuzzyValues(EAIFuzzyNodeType aNodeType, Vector4 aValues)
        {
            FuzzyNodes.Add(aNodeType);
            FuzzyValues.Add(aValues);
        }

        public void AddConfidenceValues(Vector4 aConfidences)
        {
            FuzzyConfidenceValues.Add(aConfidences);
        }
    }
}
