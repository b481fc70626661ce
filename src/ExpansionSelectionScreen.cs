/*
 * Builds the game-creation expansion picker and keeps it in step with the game info's selected
 * version set. On wake it adds one toggle entry per purchasable, store-visible expansion, filing
 * Winter and Gingerbread under the winter list and the rest under the classic list. Added and
 * removed events from that shared set drive the classic and winter indicators, and OnDestroy drops
 * the subscriptions. Saved prefs are reloaded into the set with store and ownership filtering, and
 * written back as int values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;

public class ExpansionSelectionScreen : GameCreationBaseScreen
{
    [SerializeField]
    private Transform m_ClassicExpansionParent;
    [SerializeField]
    private Transform m_WinterExpansionParent;

    [SerializeField]
    private ToggleGroup m_ClassicExpansionListToggleGroup;
    [SerializeField]
    private ToggleGroup m_WinterExpansionListToggleGroup;

    [SerializeField]
    private CreateGameExpansion m_PrefabExpansion;

    [SerializeField]
    private GameObject m_ClassicExpansionIndicator;
    [SerializeField]
    private GameObject m_WinterExpansionIndicator;

    [SerializeField]
    private Image m_ClassicBackgroundImage;
    [SerializeField]
    private Image m_WinterBackgroundImage;

    [SerializeField]
    private Color m_BackgroundActiveColor;
    [SerializeField]
    private Color m_BackgroundInactiveColor;

    protected override void Awake()
    {
        base.Awake();

        m_PreviousScreen = EScreen.PlayerSelectionScreen;
        m_NextScreen = EScreen.GameplayOptionsScreen;

        // Covers later changes to the selection; the loop below sets the indicators' starting
        // state itself.
        MonoSingleton<GameManager>.Instance.GameInfo.OnGameVersionAdded += OnGameVersionAdded;
        MonoSingleton<GameManager>.Instance.GameInfo.OnGameVersionRemoved += OnGameVersionRemoved;

        // Distinct: the enum's alias names repeat values.
        foreach (EGameVersion value in System.Enum.GetValues(typeof(EGameVersion)).Cast<EGameVersion>().Distinct())
        {
            // Last gets neither an indicator update nor an entry.
            if (value == EGameVersion.Last)
            {
                continue;
            }

            // Runs before the zero check so value 0 still sets the classic indicator from the
            // current selection.
            SetActiveGameVersionIndicator(value, MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag((int)value));

            // Value 0 gets no toggle entry; only the classic indicator reflects it.
            if (value == 0)
            {
                continue;
            }

            StoreItem storeItem = null;
            storeItem = MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItemContainingExpansion(value);
            if (storeItem == null)
            {
                if (ApplicationManager.useDebugLog)
                {
                    Debug.LogError("CreateGameScreen2::Awake store item is null");
                }
                continue;
            }

            // Listing needs purchasable and visible; unlike LoadGamePrefs, ownership is not
            // checked here.
            if (!storeItem.CanBePurchased || !storeItem.VisibleOnStore)
            {
                continue;
            }

            CreateGameExpansion newGameExpansion = Instantiate(m_PrefabExpansion);
            switch (value)
            {
                case EGameVersion.Winter:
                case EGameVersion.Gingerbread:
                {
                    newGameExpansion.SetScreenInfo(null, value, m_WinterExpansionListToggleGroup);
                    newGameExpansion.transform.SetParent(m_WinterExpansionParent);
                    break;
                }
                default:
                {
                    newGameExpansion.SetScreenInfo(null, value, m_ClassicExpansionListToggleGroup);
                    newGameExpansion.transform.SetParent(m_ClassicExpansionParent);
                    break;
                }
            }

            // SetParent keeps world transform by default, so scale and position are reset in the
            // new parent's local space.
            newGameExpansion.transform.localScale = Vector3.one;
            newGameExpansion.transform.localPosition = Vector3.zero;
        }
    }

    protected override void OnDestroy()
    {
        // Skips unsubscribing when the game manager no longer exists.
        if (MonoSingleton<GameManager>.IsInstantiated)
        {
            MonoSingleton<GameManager>.Instance.GameInfo.OnGameVersionAdded -= OnGameVersionAdded;
            MonoSingleton<GameManager>.Instance.GameInfo.OnGameVersionRemoved -= OnGameVersionRemoved;
        }

        base.OnDestroy();
    }

    protected override void LoadGamePrefs()
    {
        // Rebuilds the selection from saved prefs, dropping saved expansions that are no longer
        // purchasable or visible, or not bought.
        MonoSingleton<GameManager>.Instance.GameInfo.ResetExpansions();

        foreach (EGameVersion version in MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_ExpansionsSelected)
        {
            // Version 0 bypasses the store checks and is always restored; any other version needs
            // a store item that is purchasable, visible and bought, so a saved Winter whose item
            // is not bought is dropped.
            if (version != 0)
            {
                StoreItem storeItem = MonoSingleton<CarcaStoreDataManager>.Instance.GetStoreItemContainingExpansion(version);
                if (storeItem == null)
                {
                    continue;
                }

                if (!storeItem.CanBePurchased || !storeItem.VisibleOnStore || !MonoSingleton<IglooSaveGameManager>.Instance.DataIAPStore.IsBuy(storeItem.Item))
                {
                    continue;
                }
            }

            MonoSingleton<GameManager>.Instance.GameInfo.AddExpansion(version);
        }
    }

    protected override void SaveGamePrefs()
    {
        base.SaveGamePrefs();

        // Without the save manager only the base prefs are saved.
        if (!MonoSingleton<IglooSaveGameManager>.IsInstantiated)
        {
            return;
        }

        List<int> expsToSave = new List<int>();
        // Collects each distinct value whose flag is set, Last included, as ints for the save
        // manager.
        foreach (EGameVersion value in System.Enum.GetValues(typeof(EGameVersion)).Cast<EGameVersion>().Distinct())
        {
            if (MonoSingleton<GameManager>.Instance.GameInfo.GameVersions.HasFlag((int)value))
            {
                expsToSave.Add((int)value);
            }
        }

        MonoSingleton<IglooSaveGameManager>.Instance.SaveGameExpansionPrefs(expsToSave);
    }

    public void OnGameVersionAdded(EGameVersion aVersion)
    {
        SetActiveGameVersionIndicator(aVersion, true);
    }

    public void OnGameVersionRemoved(EGameVersion aVersion)
    {
        SetActiveGameVersionIndicator(aVersion, false);
    }

    /// <summary>
    /// Only 0 (classic) and Winter have indicators, so any other version, Gingerbread included,
    /// leaves the UI unchanged.
    /// </summary>
    public void SetActiveGameVersionIndicator(EGameVersion aVersion, bool aActive)
    {
        switch (aVersion)
        {
            case 0:
            {
                m_ClassicExpansionIndicator.SetActive(aActive);
                m_ClassicBackgroundImage.color = aActive ? m_BackgroundActiveColor : m_BackgroundInactiveColor;
                break;
            }
            case EGameVersion.Winter:
            {
                m_WinterExpansionIndicator.SetActive(aActive);
                m_WinterBackgroundImage.color = aActive ? m_BackgroundActiveColor : m_BackgroundInactiveColor;
                break;
            }
        }
    }
}
