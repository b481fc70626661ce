using System.Collections.Generic;

namespace NodeEditorFramework
{
    /// <summary>
    /// A possible attack on a region through a free position: what each player would gain and how
    /// many tiles could make it.
    /// </summary>
    public class AttackInfo
    {
        public Dictionary<CarcPlayer, float> ScoreGainByPlayer = new Dictionary<CarcPlayer, float>();
        public float NumberOfTilesMatchingToAttack;
    }
}
