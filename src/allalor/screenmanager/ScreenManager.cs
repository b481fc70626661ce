using System;
using System.Collections.Generic;
using UnityEngine;

namespace allalor.screenmanager
{
    /// <summary>
    /// Attaches and removes the screens. Each EScreen value opens its screen class; a value whose
    /// screen has no class of its own opens as a plain BaseScreen. Screens are children of the
    /// manager, so they stay across scene loads. The HUD is no screen of the manager: the game
    /// scene holds it (GameInstance.HUD). The legal screen holds the credits.
    /// </summary>
    public class ScreenManager : MonoSingleton<ScreenManager>
    {
        static readonly Dictionary<EScreen, Func<GameObject, BaseScreen>> s_ScreenClasses = new Dictionary<EScreen, Func<GameObject, BaseScreen>>()
        {
            { EScreen.AchievementUnlockedNotification, g => g.AddComponent<AchievementUnlockedNotification>() },
            { EScreen.CheatTileSelector, g => NewTileSelector(g) },
            // The countdown's clip ends with its timer event three seconds after it opens.
            { EScreen.CountdownPopup, g => { CountdownPopup tPopup = g.AddComponent<CountdownPopup>(); LeanTween.delayedCall(3f, () => { if (tPopup != null) tPopup.OnTimerCompleted(); }); return tPopup; } },
            { EScreen.CreateGameExpansionInfoPopup, g => g.AddComponent<CreateGameExpansionInfoPopup>() },
            { EScreen.CrossPromoScreen, g => g.AddComponent<CrossPromoScreen>() },
            { EScreen.ExpansionSelectionScreen, g => g.AddComponent<ExpansionSelectionScreen>() },
            { EScreen.GameOverviewScreen, g => g.AddComponent<GameOverviewScreen>() },
            { EScreen.GameplayOptionsScreen, g => g.AddComponent<GameplayOptionsScreen>() },
            { EScreen.GenericPopup, g => g.AddComponent<GenericPopup>() },
            { EScreen.InvitePopup, g => g.AddComponent<InvitationPopup>() },
            { EScreen.InviteFriendScreen, g => g.AddComponent<InviteFriendScreen>() },
            { EScreen.LegalScreen, g => g.AddComponent<LegalScreen>() },
            { EScreen.LoadingScreen, g => g.AddComponent<LoadingScreen>() },
            { EScreen.MainMenuScreen, g => g.AddComponent<MainMenuScreen>() },
            { EScreen.MatchmakingLobbyScreen, g => g.AddComponent<MatchmakingLobbyScreen>() },
            { EScreen.MultiplayerMenuScreen, g => g.AddComponent<MultiplayerMenuScreen>() },
            { EScreen.NewDLCScreen, g => g.AddComponent<NewDLCScreen>() },
            { EScreen.OnlineGameplayOptionsScreen, g => g.AddComponent<OnlineGameplayOptionsScreen>() },
            { EScreen.OptionScreen, g => g.AddComponent<OptionScreen>() },
            { EScreen.PauseScreen, g => g.AddComponent<PauseScreen>() },
            { EScreen.PlayerSelectionScreen, g => g.AddComponent<PlayerSelectionScreen>() },
            { EScreen.PlayWithFieldInfoPopup, g => NewFieldExplanation(g) },
            { EScreen.RefreshScreen, g => g.AddComponent<RefreshScreen>() },
            { EScreen.ResultScreen, g => g.AddComponent<ResultScreen>() },
            { EScreen.RulesAndTutorialScreen, g => g.AddComponent<RulesAndTutorialScreen>() },
            { EScreen.RulesScreen, g => g.AddComponent<RulesScreen>() },
            { EScreen.SettingScreen, g => g.AddComponent<SettingScreen>() },
            { EScreen.StoreScreen, g => g.AddComponent<StoreScreen>() },
            { EScreen.TooltipScreen, g => g.AddComponent<TooltipScreen>() },
            { EScreen.UnitTest, g => g.AddComponent<UnitTestScreen>() },
        };

        const int FIELD_EXPLANATION_PAGES = 3;

        List<BaseScreen> m_Screens = new List<BaseScreen>();

        /// <summary>The tile selector with the tile maps and the scroll entry (a holder for its tile) its prefab holds.</summary>
        static BaseScreen NewTileSelector(GameObject aObject)
        {
            CheatTileSelectorScreen aScreen = aObject.AddComponent<CheatTileSelectorScreen>();
            aScreen.m_TileMaps = MonoSingleton<TileManager>.Instance.CreateTileMaps();
            new GameObject("TileHolder").transform.SetParent(aScreen.m_ScrollContentTile.transform);
            return aScreen;
        }

        /// <summary>The field explanation popup with the pages its prefab holds.</summary>
        static BaseScreen NewFieldExplanation(GameObject aObject)
        {
            Popup_FieldExplanation aPopup = aObject.AddComponent<Popup_FieldExplanation>();
            aPopup.m_Pages = new GameObject[FIELD_EXPLANATION_PAGES];
            for (int i = 0; i < FIELD_EXPLANATION_PAGES; i++)
            {
                aPopup.m_Pages[i] = new GameObject("Page" + (i + 1));
                aPopup.m_Pages[i].transform.SetParent(aObject.transform);
            }
            return aPopup;
        }

        public BaseScreen AttachScreen(EScreen aScreen)
        {
            return AttachScreen(aScreen, EScreen.None, null, false);
        }

        public BaseScreen AttachScreen(EScreen aScreen, bool aAnimated)
        {
            return AttachScreen(aScreen, EScreen.None, null, aAnimated);
        }

        public BaseScreen AttachScreen(EScreen aScreen, EScreen aLastScreen)
        {
            return AttachScreen(aScreen, aLastScreen, null, false);
        }

        /// <summary>
        /// Creates the screen (its Awake runs now, its Start before its first Update) and hands it
        /// aInfos. aLastScreen is where the screen's "back" leads.
        /// </summary>
        public BaseScreen AttachScreen(EScreen aScreen, EScreen aLastScreen, object aInfos, bool aAnimated = false)
        {
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log("ScreenManager::AttachScreen " + aScreen);
            }
            GameObject aObject = new GameObject(aScreen.ToString());
            aObject.transform.SetParent(transform);
            Func<GameObject, BaseScreen> aCreate;
            BaseScreen aBaseScreen = s_ScreenClasses.TryGetValue(aScreen, out aCreate) ? aCreate(aObject) : aObject.AddComponent<BaseScreen>();
            aBaseScreen.SetScreen(aScreen, aLastScreen);
            m_Screens.Add(aBaseScreen);
            if (aInfos != null)
            {
                aBaseScreen.SetInfos(aInfos);
            }
            return aBaseScreen;
        }

        public void RemoveScreen(EScreen aScreen)
        {
            foreach (BaseScreen aBaseScreen in GetScreens(aScreen))
            {
                RemoveScreen(aBaseScreen);
            }
        }

        public void RemoveScreen(BaseScreen aScreen)
        {
            if (aScreen == null || !m_Screens.Remove(aScreen))
            {
                return;
            }
            if (ApplicationManager.useDebugLog)
            {
                Debug.Log("ScreenManager::RemoveScreen " + aScreen.Screen);
            }
            aScreen.RaiseClosed();
            Destroy(aScreen.gameObject);
            foreach (BaseScreen aOther in m_Screens)
            {
                aOther.UnlockInputs();
            }
        }

        /// <summary>Removes every screen except those of the listed values.</summary>
        public void RemoveAllScreen(List<EScreen> aScreensToKeep)
        {
            foreach (BaseScreen aBaseScreen in m_Screens.ToArray())
            {
                if (!aScreensToKeep.Contains(aBaseScreen.Screen))
                {
                    RemoveScreen(aBaseScreen);
                }
            }
        }

        public void RemoveAllScreenOnLayer(string aLayerName)
        {
            foreach (BaseScreen aBaseScreen in m_Screens.ToArray())
            {
                if (aBaseScreen.m_LayerName == aLayerName)
                {
                    RemoveScreen(aBaseScreen);
                }
            }
        }

        public BaseScreen GetScreen(EScreen aScreen)
        {
            return m_Screens.Find(t => t.Screen == aScreen);
        }

        public List<BaseScreen> GetScreens(EScreen aScreen)
        {
            return m_Screens.FindAll(t => t.Screen == aScreen);
        }

        /// <summary>Whether a screen other than aScreen and those of the listed values is attached.</summary>
        public bool OtherScreenExist(BaseScreen aScreen, List<EScreen> aScreensToIgnore)
        {
            return m_Screens.Exists(t => t != aScreen && !aScreensToIgnore.Contains(t.Screen));
        }

        public bool ScreenExist(EScreen aScreen)
        {
            return GetScreen(aScreen) != null;
        }
    }
}
