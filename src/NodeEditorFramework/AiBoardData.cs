/*
 * Holds one board evaluation for the AI: scores, potential scores, MTTC values, chances to close,
 * weights, attack anchors and meeples lost, keyed by player, region or region GUID. Callers fill
 * the maps through the Add and Set methods, then UpdateBestAndSecondScore derives the leader and
 * runner-up from the two point maps. The Get methods read values back and return 0 for any missing
 * key. Clear resets every map and score so one instance can be reused for the next evaluation.
 */
using System.Collections.Generic;
using System.Linq;
namespace NodeEditorFramework
{
	public class AiBoardData
	{
		public float LeaderScore = 0;
		public float SecondBestScore = 0;
		public float LeaderPotentielScore = 0;
		public float SecondBestPotentielScore = 0;
		public float UnOccupidePotentiel = 0;

		public Dictionary<NordadexPlayer, float> _PointByPlayer = new Dictionary<NordadexPlayer, float>();
		Dictionary<NordadexPlayer, float> _PotentielPointByPlayer = new Dictionary<NordadexPlayer, float>();
		Dictionary<NordadexPlayer, float> _MTTCByPlayer = new Dictionary<NordadexPlayer, float>();
		/// <summary>
		/// _MTTCByRegion and _MTTCByGUID hold the same values, both written by AddMTTCByRegion, so
		/// a region can be looked up either by object or by its GUID.
		/// </summary>
		public Dictionary<Region, int> _MTTCByRegion = new Dictionary<Region, int>();
        public Dictionary<int, int> _MTTCByGUID = new Dictionary<int, int>();
		/// <summary>
		/// en multiplicateur d'opportuniter, genre 0.5f = 50% de chance de fermer
		/// </summary>
		public Dictionary<int, float> _ChanceToCloseByRegion = new Dictionary<int, float>();
		public Dictionary<NordadexPlayer, float> _WeightLeadersScoreByPlayer = new Dictionary<NordadexPlayer, float>();
		public Dictionary<NordadexPlayer, float> _WeightNeutralScoreByPlayer = new Dictionary<NordadexPlayer, float>();
		public Dictionary<NordadexPlayer, float> _WeightLoosersScoreByPlayer = new Dictionary<NordadexPlayer, float>();
		/// <summary>
		/// Values here are summed across calls by AddAttackAncoreChance, unlike the point maps,
		/// whose setters overwrite.
		/// </summary>
		Dictionary<NordadexPlayer, float> _AttackAncoreChance = new Dictionary<NordadexPlayer, float>();
		public Dictionary<Region, List<AttackAnchor>> _AttackAncoreChancebyRegion = new Dictionary<Region, List<AttackAnchor>>();
		public Dictionary<NordadexPlayer, float> MeepleLost = new Dictionary<NordadexPlayer, float>();

        public List<WarZone> _WarZones = new List<WarZone>();

        public Dictionary<CarcPlayer, float> DragonPathScoreByPlayer = new Dictionary<CarcPlayer, float>();
        public Dictionary<CarcPlayer, float> MeeplesValueVsDragonPos = new Dictionary<CarcPlayer, float>();

        public void Clear()
		{
			_PointByPlayer.Clear();
			_PotentielPointByPlayer.Clear();
			_MTTCByPlayer.Clear();
			_MTTCByRegion.Clear();
            _MTTCByGUID.Clear();
			_ChanceToCloseByRegion.Clear();
			_WeightLeadersScoreByPlayer.Clear();
			_WeightNeutralScoreByPlayer.Clear();
			_WeightLoosersScoreByPlayer.Clear();
			_AttackAncoreChance.Clear();
			_AttackAncoreChancebyRegion.Clear();
            _WarZones.Clear();

            LeaderScore = 0;
			SecondBestScore = 0;
			LeaderPotentielScore = 0;
			SecondBestPotentielScore = 0;
            UnOccupidePotentiel = 0;
            MeepleLost.Clear();
            DragonPathScoreByPlayer.Clear();
            MeeplesValueVsDragonPos.Clear();
        }
		/// <summary>
		/// Compime du leader et du second
		/// </summary>
		public void UpdateBestAndSecondScore()
		{
			// Leaders start at float.MinValue so the first player always takes the lead.
			// Runners-up start at the first key's value, so both point maps need at least one
			// entry and the potential map needs every key of _PointByPlayer, or the indexing
			// throws.
			LeaderScore = float.MinValue;
			SecondBestScore = _PointByPlayer[_PointByPlayer.Keys.ToList()[0]];
			LeaderPotentielScore = float.MinValue;
			SecondBestPotentielScore = _PotentielPointByPlayer[_PotentielPointByPlayer.Keys.ToList()[0]];

			foreach (var player in _PointByPlayer.Keys)
			{
				float score = _PointByPlayer[player];
				// On a tie (<=) the old leader drops to second, so scores 5 and 5 give Leader 5
				// and Second 5. For 5 then 3, Second first becomes float.MinValue, then 3 through
				// the else branch. With a single player SecondBestScore ends at float.MinValue.
				if (LeaderScore <= score)
				{
                    SecondBestScore = LeaderScore;
                    LeaderScore = score;
				}
				else if (SecondBestScore < score)
				{
					SecondBestScore = score;
                }


				// The potential scores follow the same tie and demotion rule, in the same key
				// order.
				float potentielScore = _PotentielPointByPlayer[player];
				if (LeaderPotentielScore <= potentielScore)
				{
                    SecondBestPotentielScore = LeaderPotentielScore;
                    LeaderPotentielScore = potentielScore;
                }
				else if (SecondBestPotentielScore < potentielScore)
				{
                    SecondBestPotentielScore = potentielScore;
                }
			}
		}

		public void AddAttackAncoreChance(NordadexPlayer player,float chance)
		{
			// Accumulates, so calls with 0.2 and then 0.3 leave 0.5 for that player.
			if( _AttackAncoreChance.ContainsKey(player))
			{
				_AttackAncoreChance[player]+=chance;
			}
			else
			{
				_AttackAncoreChance.Add(player,chance);
			}
		}
		public float GetAttackAncoreChance(NordadexPlayer player)
		{
			if( _AttackAncoreChance.ContainsKey(player))
			{
				return _AttackAncoreChance[player];
			}
			return 0;
		}

		/// <summary>
		/// Overwrites any earlier value. The MTTC, potential-point and meeple-lost setters use the
		/// same set-or-add pattern.
		/// </summary>
		public void AddPointByPlayer(NordadexPlayer player, float point)
		{
			if (_PointByPlayer.ContainsKey(player))
			{
				_PointByPlayer[player] = point;
			}
			else
			{
				_PointByPlayer.Add(player, point);
			}
		}
		public float GetPoint(NordadexPlayer player)
		{
			if (_PointByPlayer.ContainsKey(player))
				return _PointByPlayer[player];
			return 0;
		}
		public void AddMTTCByPlayer(NordadexPlayer player, float openEdge)
		{
			if (_MTTCByPlayer.ContainsKey(player))
			{
				_MTTCByPlayer[player] = openEdge;
			}
			else
			{
				_MTTCByPlayer.Add(player, openEdge);
			}
		}
		
		public float GetMTTCByPlayer(NordadexPlayer player)
		{
			if (_MTTCByPlayer.ContainsKey(player))
				return _MTTCByPlayer[player];
			return 0;
		}
		public void AddPotentielPointByPlayer(NordadexPlayer player, float point)
		{
			if (_PotentielPointByPlayer.ContainsKey(player))
			{
				_PotentielPointByPlayer[player] = point;
			}
			else
			{
				_PotentielPointByPlayer.Add(player, point);
			}
		}
		public float GetPotentielPoint(NordadexPlayer player)
		{
			if (_PotentielPointByPlayer.ContainsKey(player))
				return _PotentielPointByPlayer[player];
			return 0;
		}

		public void AddMTTCByRegion(Region region, int MTTC)
		{
			if (_MTTCByRegion.ContainsKey(region))
			{
				_MTTCByRegion[region] = MTTC;
			}
			else
			{
				_MTTCByRegion.Add(region, MTTC);
			}

            // Mirrors the value under the region's GUID so that GetMTTC(int) returns the same
            // number.
            AddMTTCByGUID(region.GUID, MTTC);
		}
		public int GetMTTC(Region region)
		{
			if (_MTTCByRegion.ContainsKey(region))
				return _MTTCByRegion[region];
			return 0;
		}

        private void AddMTTCByGUID(int regionGuid, int MTTC)
        {
            if (_MTTCByGUID.ContainsKey(regionGuid))
            {
                _MTTCByGUID[regionGuid] = MTTC;
            }
            else
            {
                _MTTCByGUID.Add(regionGuid, MTTC);
            }

        }
        public int GetMTTC(int regionGuid)
        {
            if (_MTTCByGUID.ContainsKey(regionGuid))
                return _MTTCByGUID[regionGuid];
            return 0;
        }

        public void AddChanceToCloseByRegion(Region region, float chance)
		{
			// Stored under the region's own GUID; the indexer adds the entry or replaces it.
			_ChanceToCloseByRegion[region.GUID] = chance;
		}
		public float GetChanceToClose(Region region)
		{
			float value;
            int id = region.GUID;
            // For a mergeable region the lookup uses its root region's GUID, so a value is found
            // only if it was stored for that root.
            if (region is MergeableRegion)
            {
                id = (region as MergeableRegion).GetRootRegion().GUID;
            }
                // TryGetValue leaves value at 0 when the GUID is absent, so an unknown region
                // reads as having no chance to close.
                _ChanceToCloseByRegion.TryGetValue(id, out value);
            return value;
		}

		public float GetMeepleLost(NordadexPlayer player)
		{
			if (MeepleLost.ContainsKey(player))
			{
				return MeepleLost[player];
			 }
			return 0;
		}

		public void SetMeepleLost(NordadexPlayer player,float value)
		{
			if (MeepleLost.ContainsKey(player))
			{
				MeepleLost[player]=value;
			 }
			else
			{
				MeepleLost.Add(player,value);
            }
		}
	}
}
