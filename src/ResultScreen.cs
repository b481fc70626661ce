/*
 * Plays the end-of-game scoring sequence on top of the board. Initialize builds one row per
 * player, starting each at their score before end-of-game scoring. It then runs the header steps
 * in order: for each step it slides a header in, moves the camera to each unfinished region a
 * player holds, adds that player's rewards with point effects, and slides the header out. The
 * camera move and the header tween both set HeaderInTransition and wait on it through
 * WaitForEndOfAnimation, so they run one after another. OnSkipBtn sets a flag that the loops
 * check, ending the sequence early.
 */
using allalor.screenmanager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ResultScreen : BaseScreen
{
	//---------------------------------------------
	//           Public members
	//---------------------------------------------

	public GameObject ResultScreenPlayerPrefab;

	public Transform ResultScreenPlayerContainer;

	public AnimationCurve HeaderFlagAnimationCurve;

	/// <summary>
	/// Whatever is assigned here is replaced in Initialize by six fixed steps. Their array order is
	/// the order the steps play in.
	/// </summary>
	public ResultScreenHeaderInfo[] ResultScreenHeaders;
	public AutoLocalizationTMP HeaderTextLocalization;
	public RectTransform HeaderObject;
	public Image HeaderImage;

	public AnimationCurve ResultFlagAnimationCurve;

	public Button m_SkipBtn;

	//---------------------------------------------
	//           Private members
	//---------------------------------------------

	private bool HeaderInTransition = false;
	/// <summary>
	/// Set by OnSkipBtn. The loops in Initialize read it at their next check, so a wait already in
	/// progress still finishes.
	/// </summary>
	bool m_SkipResult = false;
	/// <summary>
	/// These three flags make each tutorial prompt in WaitForCheckTutorial show at most once per
	/// screen instance.
	/// </summary>
	bool m_DisplayIncompleteRoad = false;
	bool m_DisplayIncompleteCity = false;
	bool m_DisplayIncompleteMonastery = false;
	/// <summary>
	/// Row lookup by player, filled in Initialize. IncrementPlayerResultScore and
	/// DisplayResourcePointsFX index it directly.
	/// </summary>
	private Dictionary<CarcPlayer, ResultScreenPlayer> _ResultScreenPlayers = new Dictionary<CarcPlayer, ResultScreenPlayer>();
	/// <summary>
	/// One cached 0.2-second wait is reused by every WaitForEndOfAnimation poll.
	/// </summary>
	private WaitForSeconds waitObj = new WaitForSeconds(.2f);
	//---------------------------------------------
	//           Class methods
	//---------------------------------------------
	public IEnumerator Initialize(Action aCallback)
	{
		// The screen's prefab parts: the player row, the header's text and a step per kind of feature
		// and one for the trade goods.
		ResultScreenPlayerPrefab.AddComponent<ResultScreenPlayer>();
		HeaderTextLocalization.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
		ResultScreenHeaders = new ResultScreenHeaderInfo[] { new ResultScreenHeaderInfo() { RegionType = ERegion.Road, HeaderTextKey = "CARC_HUD_RESULT_ROADS" }, new ResultScreenHeaderInfo() { RegionType = ERegion.Castle, HeaderTextKey = "CARC_HUD_RESULT_CASTLES" },
			new ResultScreenHeaderInfo() { RegionType = ERegion.Abbey, HeaderTextKey = "CARC_HUD_RESULT_MONASTERIES" }, new ResultScreenHeaderInfo() { RegionType = ERegion.Garden, HeaderTextKey = "CARC_HUD_RESULT_GARDENS" },
			new ResultScreenHeaderInfo() { RegionType = ERegion.Field, HeaderTextKey = "CARC_HUD_RESULT_FIELDS" }, new ResultScreenHeaderInfo() { IsResources = true, HeaderTextKey = "CARC_HUD_RESULT_TRADE_GOODS" } };
		// Rows left from an earlier run are destroyed and the map cleared, so calling Initialize
		// again starts from an empty container.
		foreach (Transform child in ResultScreenPlayerContainer)
		{
			Destroy(child.gameObject);
		}
		_ResultScreenPlayers.Clear();
		yield return null;

		int highestScore = GameManager.Instance.Game.ScoreSystem.GetHighestScore();

		CarcPlayer tCarcPlayer = null;

		foreach (NordadexPlayer player in GameManager.Instance.GameInfo.PlayersBySlotIndex.Values)
		{
			tCarcPlayer = (CarcPlayer)player;
			ResultScreenPlayer thisPlayer = Instantiate(ResultScreenPlayerPrefab).GetComponent<ResultScreenPlayer>();
			thisPlayer.transform.SetParent(ResultScreenPlayerContainer);
			thisPlayer.transform.localScale = Vector3.one;
			RectTransform thisPlayerRect = thisPlayer.GetComponent<RectTransform>();
			// Z is reset to 0 after reparenting, while X and Y stay as they are.
			thisPlayerRect.anchoredPosition3D = new Vector3(thisPlayerRect.anchoredPosition3D.x, thisPlayerRect.anchoredPosition3D.y, 0f);

			_ResultScreenPlayers.Add(tCarcPlayer, thisPlayer);
			thisPlayer.Initialize(highestScore, ResultFlagAnimationCurve);
			thisPlayer.SetPlayer(tCarcPlayer);

			// Each row starts at the score from before end-of-game scoring. The increments below
			// then add the end-of-game points on top.
			thisPlayer.IncreasePoints(GameManager.Instance.Game.ScoreSystem.GetPlayerTotalScoreBeforeEndOfGame(tCarcPlayer));
		}

		yield return null;

		// Parks the header just off the left edge. For example, a 400-wide header goes to x =
		// -500. It slides to x = 0 for each step and back here afterwards.
		HeaderObject.anchoredPosition3D = new Vector3(-HeaderObject.rect.width - 100f, HeaderObject.anchoredPosition3D.y, HeaderObject.anchoredPosition3D.z);

		// Taken once. Regions a single player holds are removed as they are scored, so they are
		// not visited again.
		List<Region> nonClosedRegions = GameManager.Instance.Game.Board.BoardState.GetAllNonClosedRegions(true);

		yield return new WaitForSeconds(2f);

		// Under a running unit test that asks for it, the sequence is skipped right after the
		// two-second pause.
		if (MonoSingleton<UnitTestManager>.Instance.UnitTestStarted && !m_SkipResult && MonoSingleton<UnitTestManager>.Instance.SkipResult)
		{
			OnSkipBtn();
		}

		for (int i = 0; i < this.ResultScreenHeaders.Length; i++)
		{
			if (m_SkipResult)
			{
				break;
			}

			// Skips the gardens step without the ClosedGarden version, fields when the Fields
			// option is off, and trade goods without TradersBuilders.
			if ((ResultScreenHeaders[i].RegionType == ERegion.Garden && !GameManager.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.ClosedGarden)) ||
				(ResultScreenHeaders[i].RegionType == ERegion.Field && !GameManager.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields)) ||
				(ResultScreenHeaders[i].IsResources && !GameManager.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.TradersBuilders)))
			{
				continue;
			}

			if (MonoSingleton<SoundManager>.Instance)
			{
				MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.PlayerTurn, null);
			}

			Sprite scoreIcon;
			// The winter icon is used only in the WinterEdition and only when it is set. Otherwise
			// the classic icon is used.
			if ( GameManager.Instance.GameInfo.GameVersions.HasFlag(EGameVersion.WinterEdition) && ResultScreenHeaders[i].WinterIcon != null)
			{
				scoreIcon = this.ResultScreenHeaders[i].WinterIcon;
			}
			else
			{
				scoreIcon = this.ResultScreenHeaders[i].ClassicIcon;
			}

			HeaderTextLocalization.SetNewKey(this.ResultScreenHeaders[i].HeaderTextKey);

			HeaderImage.sprite = scoreIcon;

			if (HeaderObject != null)
			{
				if (this.ResultScreenHeaders[i].IsResources)
				{
					foreach (ResultScreenPlayer player in _ResultScreenPlayers.Values)
					{
						// Inventory panels open before the trade-goods header slides in, and close
						// after all resources are scored.
						player.ShowInventoryPanel(true, .65f);
					}
				}
				yield return StartResultHeaderTransition(new Vector3(0f, HeaderObject.anchoredPosition3D.y, HeaderObject.anchoredPosition3D.z), .75f);
			}
			else
			{
				Debug.LogError("ResultScreen::Initialize HeaderObject != null");
			}

			// ToList gives a separate list, so removing from nonClosedRegions below does not
			// change this loop.
			List<Region> regionsOfType = nonClosedRegions.Where(r => r.RegionType == ResultScreenHeaders[i].RegionType).ToList();

			foreach (CarcPlayer player in GameManager.Instance.GameInfo.PlayersBySlotIndex.Values)
			{
				for (int j = 0; j < regionsOfType.Count; j++)
				{
					if (m_SkipResult)
					{
						break;
					}

					var regionOwners = regionsOfType[j].GetRegionOwners();
					if (regionOwners.Count == 0)
					{
						continue;
					}

					// Regions without owners, or without this player among the owners, are passed
					// over with no camera move.
					var owner = regionOwners.Where(r => r.LocalPlayerID == player.LocalPlayerID).ToList();
					if (owner.Count == 0)
					{
						continue;
					}

					// A region is dropped from the shared list only when this player owns it
					// through exactly one entry.
					if (owner.Count == 1)
					{
						nonClosedRegions.Remove(regionsOfType[j]);
					}

					// For fields, this player's pig is set bouncing and the region viewer is
					// turned on. The viewer is turned off again after the half-second pause.
					if (regionsOfType[j] is FieldRegion)
					{
						
						var fieldPig = ((FieldRegion)regionsOfType[j])._Meeples.FirstOrDefault(m => m.Owner == player && m.MeepleType == EMeepleType.Pig);
						if (fieldPig != null && fieldPig.MeepleObject != null)
						{
							GameManager.Instance.Game.GetComponent<MeepleAnimManager>().SetActiveAnimator(fieldPig.MeepleObject.gameObject.GetComponent<MeepleBounce>(), true);
							GameManager.Instance.Game.GetComponent<MeepleAnimManager>().SetBounceIdle(fieldPig.MeepleObject.gameObject.GetComponent<MeepleBounce>(), true);
						}
						regionsOfType[j].ActivateRegionViewer(true, false);
					}

					yield return MoveCameraToPosition(regionsOfType[j].GetRegionMiddleMeeple(player));

					List<Eppy.Tuple<CarcPlayer, RegionReward>> regionRewards = regionsOfType[j].GetRewardsPerRegionOwners(true);

					// In the tutorial, the first reward's score type may open a one-time prompt,
					// and scoring waits until the player clicks through it.
					if (GameManager.Instance.GameInfo.IsTutorial() && TutorialManager.Instance != null)
					{
						if (regionRewards != null && regionRewards.Count > 0)
						{
							yield return StartCoroutine(WaitForCheckTutorial(regionRewards[0].Item2.m_ScoreType));
						}
					}

					int totalPointsWon = 0;
					// Rewards cover every owner, but only this player's are added here. Each other
					// owner is scored on their own pass of the outer loop.
					for (int k = 0; k < regionRewards.Count; k++)
					{
						if (regionRewards[k].Item1 == player)
						{
							IncrementPlayerResultScore(regionRewards[k].Item1, regionRewards[k].Item2.PointsWon);
							totalPointsWon += regionRewards[k].Item2.PointsWon;
						}
					}
					yield return SpawnPointsFXs(regionsOfType[j], player, totalPointsWon);

					yield return new WaitForSeconds(.5f);

					if (regionsOfType[j] is FieldRegion)
					{
						regionsOfType[j].ActivateRegionViewer(false, false);
					}
				}
			}

			if (ResultScreenHeaders[i].IsResources)
			{
				foreach (ETradersResources resourceType in Enum.GetValues(typeof(ETradersResources)))
				{
					if (m_SkipResult)
					{
						break;
					}

					// Each resource kind is scored once for all players together, not per region.
					var regionRewardsForPlayersWithMostResources = GameFlow.GetRegionRewardsForPlayersWithMostResources(resourceType);
					bool haveResourcePointsToDistribute = false;
					for (int j = 0; j < regionRewardsForPlayersWithMostResources.Count; j++)
					{
						// Records whether any player won points. The 1.5-second pause happens only
						// when someone did.
						haveResourcePointsToDistribute |= regionRewardsForPlayersWithMostResources[j].Item2.PointsWon > 0;
						IncrementPlayerResultScore(regionRewardsForPlayersWithMostResources[j].Item1, regionRewardsForPlayersWithMostResources[j].Item2.PointsWon);
						DisplayResourcePointsFX(regionRewardsForPlayersWithMostResources[j].Item1, resourceType, regionRewardsForPlayersWithMostResources[j].Item2.PointsWon);
					}

					if (haveResourcePointsToDistribute)
					{
						yield return new WaitForSeconds(1.5f);
					}
				}

				foreach (ResultScreenPlayer player in _ResultScreenPlayers.Values)
				{
					player.ShowInventoryPanel(false, .65f);
				}
			}

			// After the step, every meeple on regions of this type is removed from the board.
			for (int j = 0; j < regionsOfType.Count; j++)
			{
				regionsOfType[j].DisapearAllMeeples(null);
			}

			if (HeaderObject != null)
			{
				yield return StartResultHeaderTransition(new Vector3(-HeaderObject.rect.width - 100f, HeaderObject.anchoredPosition3D.y, HeaderObject.anchoredPosition3D.z), .75f);
			}
			else
			{
				Debug.LogError("ResultScreen::Initialize HeaderObject != null");
			}
		}

		// On skip, the game's own skip handling runs and aCallback is not invoked.
		if(m_SkipResult)
		{
			GameManager.Instance.Game.SkipGameResult();
		}
		else if(aCallback != null)
		{
			aCallback();
		}
	}

	/// <summary>
	/// The indexer throws KeyNotFoundException for a player without a row. Rows exist only for
	/// players in PlayersBySlotIndex.
	/// </summary>
	private void IncrementPlayerResultScore(CarcPlayer aPlayer, int aScoreIncrease)
	{
		if (ApplicationManager.useDebugLog)
		{
			Debug.Log("Calling IncrementPlayerResultScore : highest score = " + GameManager.Instance.Game.ScoreSystem.GetHighestScore());
		}

		_ResultScreenPlayers[aPlayer].IncreasePoints(aScoreIncrease);
	}

	private void DisplayResourcePointsFX(CarcPlayer aPlayer, ETradersResources aResource, int aPts)
	{
		_ResultScreenPlayers[aPlayer].DisplayResourcePointsFX(aResource, aPts);
	}

	/// <summary>
	/// Each of the road, city and monastery prompts fires only the first time its score type comes
	/// up. The method sets the tutorial step, yields one frame, then polls every frame until the
	/// tutorial moves off that step.
	/// </summary>
	private IEnumerator WaitForCheckTutorial(EScoreType aTypeOfScore)
	{
		if (!m_DisplayIncompleteRoad && aTypeOfScore == EScoreType.Road)
		{
			m_DisplayIncompleteRoad = true;

			TutorialManager.Instance.SetStepResultScreen(TutorialManager.ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK);

			// WAIT FOR CLICK !
			yield return null;
			while(TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_WAIT_RESULT_ROAD_CLICK)
			{
				yield return null;
			}
		} 
		else if(!m_DisplayIncompleteCity && aTypeOfScore == EScoreType.Castle)
		{
			m_DisplayIncompleteCity = true;

			TutorialManager.Instance.SetStepResultScreen(TutorialManager.ETutorialStep.STEP_WAIT_RESULT_CITY_CLICK);

			// WAIT FOR CLICK !
			yield return null;
			while (TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_WAIT_RESULT_CITY_CLICK)
			{
				yield return null;
			}
		}
		else if (!m_DisplayIncompleteMonastery && aTypeOfScore == EScoreType.Abbey)
		{
			m_DisplayIncompleteMonastery = true;

			TutorialManager.Instance.SetStepResultScreen(TutorialManager.ETutorialStep.STEP_WAIT_RESULT_MONASTERY_CLICK);

			// WAIT FOR CLICK !
			yield return null;
			while (TutorialManager.Instance.TutorialStep == TutorialManager.ETutorialStep.STEP_WAIT_RESULT_MONASTERY_CLICK)
			{
				yield return null;
			}
		}
		else
		{
			yield return null;
		}
	}

	/// <summary>
	/// Returns as soon as HeaderInTransition is false, and otherwise checks again every 0.2
	/// seconds.
	/// </summary>
	public IEnumerator WaitForEndOfAnimation()
	{
		while (HeaderInTransition)
		{
			yield return waitObj;
		}
	}

	/// <summary>
	/// The handler is subscribed before the move starts so the completion event is not missed.
	/// FinishCameraTransition clears the flag and unsubscribes.
	/// </summary>
	public IEnumerator MoveCameraToPosition(Vector3 aTargetPosition)
	{
		HeaderInTransition = true;
		GameManager.Instance.CamTarget.OnAutoMoveDone += new Action(FinishCameraTransition);
		GameManager.Instance.CamTarget.StartAutoMove(aTargetPosition, null);
		yield return WaitForEndOfAnimation();
	}

	void FinishCameraTransition()
	{
		HeaderInTransition = false;
		GameManager.Instance.CamTarget.OnAutoMoveDone -= new Action(FinishCameraTransition);
	}

	/// <summary>
	/// Point effects appear on the region's meeples. After one second, only aOwner's meeples are
	/// removed. aScore defaults to -1 when not given.
	/// </summary>
	public IEnumerator SpawnPointsFXs(Region aRegion, CarcPlayer aOwner = null, int aScore = -1)
	{	
		aRegion.SpawnPointFXForAllMeeples(aOwner, aScore);
		yield return new WaitForSeconds(1f);
		aRegion.DisapearAllMeeples(aOwner);
	}

	/// <summary>
	/// The LeanTween move eases with HeaderFlagAnimationCurve, and its completion callback clears
	/// HeaderInTransition, ending the wait.
	/// </summary>
	public IEnumerator StartResultHeaderTransition(Vector3 aTargetPosition, float aTransitionTime = 1f)
	{
		HeaderInTransition = true;
		LeanTween.move(HeaderObject, aTargetPosition, aTransitionTime).setEase(HeaderFlagAnimationCurve).setOnComplete(() =>
		{
			HeaderInTransition = false;
		});

		if (WaitForEndOfAnimation() != null)
		{
			yield return WaitForEndOfAnimation();
		}
		else
		{
			Debug.LogError("ResultScreen::StartResultHeaderTransition WaitForEndOfAnimation is null");
			yield return null;
		}
	}

	/// <summary>
	/// The button is disabled so the skip is requested only once.
	/// </summary>
	public void OnSkipBtn()
	{
		m_SkipResult = true;
		m_SkipBtn.interactable = false;
	}
}
