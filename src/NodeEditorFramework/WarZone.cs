/*
 * Describes a zone where an attack could merge several root regions, and estimates what each
 * player would gain or lose if the merge happens. Callers fill ImpliquadeRootRegion and
 * ChanceToMerge. CompilePotentielGain then sums each region's score and counts meeples per player
 * across all regions. It writes each player's expected point change, scaled by ChanceToMerge, into
 * PointGainByPlayer.
 */
using System.Collections.Generic;

namespace NodeEditorFramework
{
    /// <summary>
    /// un attraction est la tuile de debut d'une zone de combat
    /// </summary>
    public class WarZone
    {
        /// <summary>
        /// Multiplier applied to every gain, so a value of 0 makes all gains 0.
        /// </summary>
        public float ChanceToMerge = 0f;
        public float AttRegionCount;
        public List<Region> ImpliquadeRootRegion = new List<Region>();
        public List<BoardPosition> AttackTilePosition = new List<BoardPosition>();
        public Dictionary<BoardPosition, List<TileData>> TileToMergeByAttackPosition = new Dictionary<BoardPosition, List<TileData>>();
        public Dictionary<CarcPlayer, float> PointGainByPlayer = new Dictionary<CarcPlayer, float>();

        public void CompilePotentielGain()
        {
            Dictionary<CarcPlayer, int> countMeeplesByPLayer = new Dictionary<CarcPlayer, int>();
            Dictionary<CarcPlayer, float> scoreByPlayer = new Dictionary<CarcPlayer, float>();

            int max = 0;
            float totalScore = 0;
            // If any involved region's chance to close is at or below
            // VariableGlobal.MinChanceToCloseValide, potential points are left out for every
            // region.
            bool canBeClose = true;
            foreach (Region region in ImpliquadeRootRegion)
            {
                if (region.ChanceToClose() <= VariableGlobal.MinChanceToCloseValide)
                {
                    canBeClose = false;
                    break;
                }
            }
            foreach (Region region in ImpliquadeRootRegion)
            {
                // Tile cost subtracted from a closable region's potential: 1 by default, 2 for a
                // cloister and 0 for a field.
                float TilePassedByAtt = 1;
                if (region.RegionType == ERegion.Cloister)
                {
                    TilePassedByAtt = 2;
                }
                else if (region.RegionType == ERegion.Field)
                {
                    TilePassedByAtt = 0;
                }

                float regionScore = region.ScoreOnboard;
                if (canBeClose)
                {
                    regionScore += region.PotentielScore - TilePassedByAtt;
                }
                totalScore += regionScore;
                Dictionary<CarcPlayer, int> countTile = region.GetMeeplesPointByCarcPlayer();
                foreach (CarcPlayer player in countTile.Keys)
                {
                    if (countMeeplesByPLayer.ContainsKey(player))
                    {
                        countMeeplesByPLayer[player] += countTile[player];
                    }
                    else
                    {
                        countMeeplesByPLayer.Add(player, countTile[player]);
                    }
                    // max tracks the highest running total, so after all regions it is the largest
                    // combined meeple count. Ties produce several winners.
                    if (max < countMeeplesByPLayer[player])
                    {
                        max = countMeeplesByPLayer[player];
                    }
                    // A player's old score counts only the regions it owns, using the same
                    // regionScore that feeds totalScore.
                    if (region.IsOwner(player))
                    {
                        if (scoreByPlayer.ContainsKey(player))
                        {
                            scoreByPlayer[player] += regionScore;
                        }
                        else
                        {
                            scoreByPlayer.Add(player, regionScore);
                        }
                    }
                }
            }

            foreach (CarcPlayer player in countMeeplesByPLayer.Keys)
            {
                // Worked case: region A scores 4 and is owned by P1, region B scores 6 and is
                // owned by P2, P1 has 2 meeples and P2 has 1. P1 wins and gains 10 - 4 = 6, while
                // P2 loses its 6. With ChanceToMerge at 0.5 these become 3 and -3.
                bool iswinner = countMeeplesByPLayer[player] == max;
                // Add throws on an existing key, so PointGainByPlayer must be empty when this
                // runs.
                PointGainByPlayer.Add(player, 0);
                float oldScore = 0;
                if (scoreByPlayer.ContainsKey(player))
                {
                    oldScore = scoreByPlayer[player];
                }
                if (iswinner)
                {
                    PointGainByPlayer[player] = totalScore - oldScore;
                }
                else
                {
                    PointGainByPlayer[player] = -oldScore;
                }
                PointGainByPlayer[player] *= ChanceToMerge;
            }
        }
    }
}
