/*
 * Drives one expansion row on a game creation or filter screen, with a name, shield icon,
 * activation slider and info toggle. SetScreenInfo must run after creation to bind the row to an
 * expansion and a parent screen. It locks the slider for unpurchased expansions and mirrors the
 * current game selection. Slider changes go through OnSelectClick either to a filter screen parent
 * or into the shared game info. The row also listens to the game info add and remove events to
 * keep its slider in step.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CreateGameExpansion : MonoBehaviour
{
    [SerializeField]
    public TextMeshProUGUI m_ExpNameText;
    
    public Image m_ShieldImage;

    [Header("ExpansionInfo")]
    [SerializeField]
    private Toggle                      m_InfoToggle;

    [Header("ExpansionActivation")]
    [SerializeField] 
    private Slider                      m_ActivationSlider;

    [SerializeField]
    private Animator                    m_ActivationAnimator;
    
    /// <summary>
    /// The last selection made through the slider; RefreshActiveStatus replays it onto the
    /// animator.
    /// </summary>
    private bool                        m_Selected;

    private EGameVersion                m_GameVersion;
    public EGameVersion                 Expansion 
    {
        get 
        {
            return this.m_GameVersion;
        }
    }

    private CreateGameScreen2           m_ParentScreen2;

    private void Awake()
    {
        // Subscribed here and removed in OnDestroy, which checks first because the manager may
        // already be gone during teardown.
        GameManager.Instance.GameInfo.OnGameVersionAdded += OnGameVersionAdded;
        GameManager.Instance.GameInfo.OnGameVersionRemoved += OnGameVersionRemoved;
        // The row's prefab wires its slider to the select handler.
        m_ActivationSlider.onValueChanged.AddListener(aValue => OnSelectClick());
    }

    private void OnDestroy()
    {
        if (GameManager.IsInstantiated)
        {
            GameManager.Instance.GameInfo.OnGameVersionAdded -= OnGameVersionAdded;
            GameManager.Instance.GameInfo.OnGameVersionRemoved -= OnGameVersionRemoved;
        }
    }

    public void SetScreenInfo(CreateGameScreen2 aParent, EGameVersion aExpansion, ToggleGroup aToggleGroup)
    {
        this.m_ParentScreen2 = aParent;
        
        this.m_GameVersion              = aExpansion;

        ExpansionData expData = GameManager.Instance.ExpansionDataMap.GetExpansionData(this.m_GameVersion);

        this.m_ExpNameText.text         = LocalizationInterface.GetLocalizedText(expData.ExpansionNameKey);
        this.m_ShieldImage.sprite       = expData.Icon;

        #region Init select btn state
        m_Selected                      = false;
        #endregion

        
        #region Handle Purchase
        IAPStoreData iapData = IglooSaveGameManager.Instance.DataIAPStore;
        StoreItem expStoreItem = CarcaStoreDataManager.Instance.GetStoreItemContainingExpansion(m_GameVersion);

        m_InfoToggle.group = aToggleGroup;
        
        // An unpurchased expansion gets a non-interactive slider and the locked animation, and is
        // not preselected.
        if (!iapData.IsBuy(expStoreItem.Item))
        {
            m_ActivationSlider.interactable = false;
            m_ActivationAnimator.SetBool("Locked", true);
        }
        else if(!(aParent is GameFilterScreen) && GameManager.Instance.GameInfo.GameVersions.HasFlag((int)this.m_GameVersion))
        {
            this.SetSelectClick(true);
        }
        #endregion

        #region Handle display info
        // Turns on the info toggle for the expansion the parent marks as selected; with no parent
        // nothing is turned on.
        if (this.m_ParentScreen2 != null && this.m_GameVersion == this.m_ParentScreen2.m_ExpansionSelected)
        {
            m_InfoToggle.isOn = true;
        }
        #endregion
    }

    public void SetSelectClick(bool aSelected)
    {
        // A new value makes the slider raise onValueChanged and reach OnSelectClick. The early
        // return leaves an equal value alone, so the add and remove listeners cannot start another
        // round.
        float t_SelectedValue = (aSelected) ? 1.0f : 0.0f;

        if (t_SelectedValue == m_ActivationSlider.value)
        {
            return;
        }

        m_ActivationSlider.value = t_SelectedValue;
    }

    private void OnSelectClick()
    {
        // Only exactly 1 counts as selected; any other slider value is treated as off.
        OnSelectClick(m_ActivationSlider.value == 1.0f);
    }

    private void OnSelectClick(bool aSelected)
    {        
        this.m_Selected = aSelected;

        MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.Click);

        // A filter screen parent receives the choice directly; any other parent, or none, updates
        // the shared game info instead.
        GameFilterScreen gameFilterScreen = this.m_ParentScreen2 as GameFilterScreen;
        if (!aSelected)
        {
            this.m_ActivationAnimator.SetBool("Active", false);
            if (gameFilterScreen != null)
            {
                gameFilterScreen.OnSelectExpansion(this.m_GameVersion, false);
            }
            else
            {
                GameManager.Instance.GameInfo.RemoveExpansion(this.m_GameVersion);
            }
        }
        else
        {
            this.m_ActivationAnimator.SetBool("Active", true);
            if (gameFilterScreen != null)
            {
                gameFilterScreen.OnSelectExpansion(this.m_GameVersion, true);
            }
            else
            {
                GameManager.Instance.GameInfo.AddExpansion(this.m_GameVersion);
            }
        }
    }

    public void OnInfoClick(bool aValue)
    {        
        if (this.m_ParentScreen2 != null)
        {
            this.m_ParentScreen2.OnSelectExpansionInfo(this.m_GameVersion);
        }

        // Without a parent, turning the toggle on logs an analytics event and attaches the info
        // popup for this expansion; turning it off only plays the click sound.
        if(this.m_ParentScreen2 == null && aValue)
        {
            MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable, EScreen.CreateGame, AmplitudeNavAction.create_game_display_expansion_info, AmplitudeOtherAction.not_applicable);

            ExpansionInfoPopupInfos popupInfos = new ExpansionInfoPopupInfos();
            popupInfos.Expansion = this.m_GameVersion;

            MonoSingleton<allalor.screenmanager.ScreenManager>.Instance.AttachScreen(EScreen.CreateGameExpansionInfoPopup, 0, popupInfos);
        }

        MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.Click);
    }

    public void RefreshActiveStatus()
    {
        m_ActivationAnimator.SetBool("Active", m_Selected);
    }

    public void ResetStatus()
    {
        m_Selected = false;
        RefreshActiveStatus();
    }

    //  Listeners
    //-------------------
    public void OnGameVersionAdded(EGameVersion aVersion)
    {
        // Events for other expansions are ignored; a matching add or remove sets the slider, which
        // returns early if it already matches.
        if (aVersion != this.m_GameVersion)
        {
            return;
        }

        this.SetSelectClick(true);
    }
    
    public void OnGameVersionRemoved(EGameVersion aVersion)
    {
        if (aVersion != this.m_GameVersion)
        {
            return;
        }

        this.SetSelectClick(false);
    }
}
