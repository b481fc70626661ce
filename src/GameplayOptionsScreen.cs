/*
 * Screen in the game-creation flow where three gameplay options are turned on or off with sliders
 * used as switches. Each slider change adds or removes one option in the GameInfo held by
 * GameManager, and the info buttons open tooltips pinned to their slider. LoadGamePrefs copies the
 * GameInfo state back onto the sliders, and SaveGamePrefs stores all three flags at once.
 */
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.UI;

public class GameplayOptionsScreen : GameCreationBaseScreen
{
	[SerializeField]
	private Slider m_WithFieldOptionSlider;
	[SerializeField]
	private Slider m_DeadTileOptionSlider;
	[SerializeField]
	private Slider m_RemainingTilesOptionSlider;
	[SerializeField]
	private Vector3 m_ToolTipOffset;
	/// <summary>
	/// Setting a slider's value in LoadGamePrefs fires these listeners whenever the value actually
	/// changes.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		// The prefab wires each switch to its handler, as the expansion rows wire theirs.
		m_WithFieldOptionSlider.onValueChanged.AddListener(OnWithFieldOptionValueChanged);
		m_DeadTileOptionSlider.onValueChanged.AddListener(OnDeadTileOptionValueChanged);
		m_RemainingTilesOptionSlider.onValueChanged.AddListener(OnRemaningTileOptionValueChanged);
	}
	protected override void Start()
	{
		base.Start();
		m_PreviousScreen = EScreen.ExpansionSelectionScreen;
		// Offline games go straight to the overview, while online games pass through the online
		// options screen first.
		m_NextScreen = ((!m_InitInfo.IsOnlineGame) ? EScreen.GameOverviewScreen : EScreen.OnlineGameplayOptionsScreen);
	}
	public void OnWithFieldOptionValueChanged(float aValue)
	{
		SetAmplitude(AmplitudeNavAction.create_game_option_no_field);
		// Only exactly 1 counts as on; 0 or any other value removes the option.
		if (aValue == 1f)
		{
			MonoSingleton<GameManager>.Instance.GameInfo.AddOption(EGameOption.Fields);
			// The popup opens by itself only the first time fields are enabled, because
			// OnWithFieldInfoClick sets this flag.
			if (!MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_HasSeenPlayWithFieldPopupOnce)
			{
				OnWithFieldInfoClick();
			}
		}
		else
		{
			MonoSingleton<GameManager>.Instance.GameInfo.RemoveOption(EGameOption.Fields);
		}
	}
	public void OnWithFieldInfoClick()
	{
		SetAmplitude(AmplitudeNavAction.create_game_option_no_field_info);
		MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.PlayWithFieldInfoPopup);
		// The flag is saved at once, so the popup stays suppressed even if setup is abandoned
		// afterwards.
		MonoSingleton<IglooSaveGameManager>.Instance.DataGamePrefs.m_HasSeenPlayWithFieldPopupOnce = true;
		SaveGamePrefs();
	}
	public void OnDeadTileOptionValueChanged(float aValue)
	{
		SetAmplitude(AmplitudeNavAction.create_game_option_no_dead_tile);
		if (aValue == 1f)
		{
			MonoSingleton<GameManager>.Instance.GameInfo.AddOption(EGameOption.DeadTile);
		}
		else
		{
			MonoSingleton<GameManager>.Instance.GameInfo.RemoveOption(EGameOption.DeadTile);
		}
	}
	public void OnDeadTileInfoClick()
	{
		// The attached screen is cast to TooltipScreen and placed at this slider's transform
		// shifted by m_ToolTipOffset, with a localized title and message.
		SetAmplitude(AmplitudeNavAction.create_game_option_no_dead_tile_info);
		(MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.TooltipScreen) as TooltipScreen).SetInfo(this, m_DeadTileOptionSlider.transform, m_ToolTipOffset, LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_HUD_CREATE_GAME_GAMEPLAY_OPTIONS_DEAD_TILES"), LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_HUD_CREATE_GAME_GAMEPLAY_OPTIONS_DEAD_TILES_MESSAGE"));
	}
	public void OnRemaningTileOptionValueChanged(float aValue)
	{
		SetAmplitude(AmplitudeNavAction.create_game_option_remaning_tile);
		if (aValue == 1f)
		{
			MonoSingleton<GameManager>.Instance.GameInfo.AddOption(EGameOption.TileRemainingList);
		}
		else
		{
			MonoSingleton<GameManager>.Instance.GameInfo.RemoveOption(EGameOption.TileRemainingList);
		}
	}
	public void OnRemaningTileInfoClick()
	{
		// Same tooltip pattern as the dead-tile info, anchored to the remaining-tiles slider.
		SetAmplitude(AmplitudeNavAction.create_game_option_remaning_tile_info);
		(MonoSingleton<ScreenManager>.Instance.AttachScreen(EScreen.TooltipScreen) as TooltipScreen).SetInfo(this, m_RemainingTilesOptionSlider.transform, m_ToolTipOffset, LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_HUD_CREATE_GAME_GAMEPLAY_OPTIONS_REMAINING_TILES_LIST"), LocalizationUtil.LocalizeString(ELocalizationSection.UI_HUD, "CARC_HUD_CREATE_GAME_GAMEPLAY_OPTIONS_REMAINING_TILES_MESSAGE"));
	}
	protected override void LoadGamePrefs()
	{
		base.LoadGamePrefs();
		// A slider shows what the game info holds: the saved options, put there when the setup
		// starts, or the user's choice since.
		m_WithFieldOptionSlider.value = (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields) ? 1f : 0f);
		m_DeadTileOptionSlider.value = (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.DeadTile) ? 1f : 0f);
		m_RemainingTilesOptionSlider.value = (MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.TileRemainingList) ? 1f : 0f);
	}
	protected override void SaveGamePrefs()
	{
		base.SaveGamePrefs();
		// Skips the save when the save manager singleton has not been created yet.
		if (MonoSingleton<IglooSaveGameManager>.IsInstantiated)
		{
			// The arguments are passed in the order dead tile, fields, remaining tiles, not in the
			// order of the sliders.
			MonoSingleton<IglooSaveGameManager>.Instance.SaveGameOptionPrefs(MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.DeadTile), MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.Fields), MonoSingleton<GameManager>.Instance.GameInfo.IsOptionEnabled(EGameOption.TileRemainingList));
		}
	}
}
