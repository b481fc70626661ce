/*
 * Debug viewer that instantiates every tile of each configured tile map, shows one tile at a time
 * and decorates it with either meeple slot indicators or meeples taken from the game's object
 * pool. Keys read in Update call the public navigation and toggle methods. Each of these removes
 * the current decorations with ExitMode, changes the shared indices, mode, meeple type or
 * all-slots flag, then rebuilds the decorations with EnterMode. Pooled objects are tracked in two
 * lists so ExitMode returns exactly what EnterMode took, which is why the two calls must stay
 * paired around any state change. Start reads the lists that Init fills.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using allalor.carcassonne.input;
using allalor.screenmanager;

/// <summary>
/// Debug class to test 3D tiles.
/// </summary>
public class MeepleSlotViewer : MonoSingleton<MeepleSlotViewer>
{
    /// <summary>
    /// Display modes switched by ChangeMode; None has no case in EnterMode or ExitMode, so in that
    /// mode only the tile itself is shown.
    /// </summary>
    private enum EMode
    {
        None = 0,
        MeepleSlot,
        Meeple
    }

    [SerializeField]
    private TextMeshProUGUI m_TileNameText;

	[SerializeField]
	private TextMeshProUGUI m_TileMapText;

	[SerializeField]
	private TextMeshProUGUI m_ModeText;

	[SerializeField]
	private TextMeshProUGUI m_MeepleText;

	[SerializeField]
	private TextMeshProUGUI m_AllSlotsText;

	/// <summary>
	/// One entry per tile map; Init builds a matching list in m_InstantiatedTilesByMap in the same
	/// order, so m_CurrentTileMapIndex selects from both lists and from the label text in
	/// RefreshText.
	/// </summary>
	[SerializeField]
	private List<TileMap> m_TilesMaps;

	private int m_CurrentTileMapIndex;

	/// <summary>
	/// Index into the current map's sorted tile list; it is reset to 0 whenever the map changes.
	/// </summary>
	private int m_CurrentTileIndex;

	private EMode m_CurrentMode = EMode.MeepleSlot;

	public GameObject TileParent;

	/// <summary>
	/// Instantiated, sorted and hidden tiles for each map, in m_TilesMaps order.
	/// </summary>
	private List<List<Tile>> m_InstantiatedTilesByMap = new List<List<Tile>>();

	/// <summary>
	/// Indicators taken from the pool in MeepleSlot mode; RemoveMeepleSlotIndicator returns each
	/// one and empties the list.
	/// </summary>
	private List<MeepleSlotObj> m_MeepleSlotObjList = new List<MeepleSlotObj>();

	/// <summary>
	/// Meeple objects taken from the pool in Meeple mode; RemoveMeeples returns each one and
	/// empties the list.
	/// </summary>
	private List<GameObject> m_MeepleObjList = new List<GameObject>();

	private const EMeepleType BEGIN_MEEPLE = EMeepleType.Follower;

	private const EMeepleType END_MEEPLE = EMeepleType.Fairy;

	private EMeepleType m_CurrentMeepleType = EMeepleType.Follower;

	/// <summary>
	/// When true, every slot of the tile is decorated, whether or not it accepts the current meeple
	/// type.
	/// </summary>
	private bool m_AllSlots;

	/// <summary>
	/// Precondition: the current map holds at least one tile, because the index is read without a
	/// bounds check.
	/// </summary>
	private Tile GetCurrentTile()
	{
		return GetCurrentTileList()[m_CurrentTileIndex];
	}

	private List<Tile> GetCurrentTileList()
	{
		return m_InstantiatedTilesByMap[m_CurrentTileMapIndex];
	}

	/// <summary>
	/// Instantiates each map's tiles in m_TilesMaps order, then unblocks multitouch and removes the
	/// loading screen if one exists.
	/// </summary>
	protected override void Init()
	{
		foreach (TileMap tilesMap in m_TilesMaps)
		{
			List<Tile> aTileListOut;
			InstantiateAndSortTiles(tilesMap._Tiles, TileParent.transform, out aTileListOut);
			m_InstantiatedTilesByMap.Add(aTileListOut);
		}
		MonoSingleton<InputManager>.Instance.UnblockMultitouch();
		if (MonoSingleton<ScreenManager>.Instance.ScreenExist(EScreen.LoadingScreen))
		{
			MonoSingleton<ScreenManager>.Instance.RemoveScreen(EScreen.LoadingScreen);
		}
	}

	/// <summary>
	/// Reads the trailing number of a tile name: "(Clone)" is removed, then the text after the last
	/// underscore is parsed. For a name ending in "_12(Clone)" the result is 12, and a part that
	/// fails to parse gives 0.
	/// </summary>
	private static int TileNumber(Tile aTile)
	{
		string[] nameParts = aTile.name.Replace("(Clone)", string.Empty).Trim().Split('_');
		int number;
		bool isParsed = int.TryParse(nameParts[nameParts.Length - 1], out number);
		return number;
	}

	/// <summary>
	/// Comparison for List.Sort that orders tiles by that number in ascending order, so 3 comes
	/// before 12, where a plain string sort would put "12" first.
	/// </summary>
	private static int TileNameSort(Tile a, Tile b)
	{
		return TileNumber(a) - TileNumber(b);
	}

	/// <summary>
	/// Each copy is parented, scaled to 0.05 at the parent origin, turned 45 degrees about Y and
	/// hidden. Sorting happens after instantiation, so the output order follows the name numbers
	/// rather than the map's order.
	/// </summary>
	private static void InstantiateAndSortTiles(List<Tile> aTileList, Transform aParent, out List<Tile> aTileListOut)
	{
		aTileListOut = new List<Tile>(aTileList.Count);
		for (int i = 0; i < aTileList.Count; i++)
		{
			Tile tile = UnityEngine.Object.Instantiate(aTileList[i]);
			tile.transform.SetParent(aParent);
			tile.OptimizeVisual(false);
			tile.gameObject.SetActive(false);
			tile.transform.SetParent(aParent);
			tile.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			tile.transform.localPosition = new Vector3(0f, 0f, 0f);
			tile.transform.rotation = Quaternion.Euler(new Vector3(0f, 45f, 0f));
			aTileListOut.Add(tile);
		}
		aTileListOut.Sort(TileNameSort);
	}

	/// <summary>
	/// Decorates the first tile of the first map and shows it.
	/// </summary>
	private void Start()
	{
		EnterMode();
		GetCurrentTile().gameObject.SetActive(true);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			SetBirdView();
		}
		if (Input.GetKeyDown(KeyCode.R))
		{
			RotateCurrentTile();
		}
		if (Input.GetKeyDown(KeyCode.N))
		{
			ChangeMode();
		}
		if (Input.GetKeyDown(KeyCode.M))
		{
			ChangeMeeple();
		}
		if (Input.GetKeyDown(KeyCode.A))
		{
			ToggleAllSlots();
		}
		if (Input.GetKeyDown(KeyCode.Keypad6))
		{
			NextTile();
		}
		if (Input.GetKeyDown(KeyCode.Keypad4))
		{
			PreviousTile();
		}
		if (Input.GetKeyDown(KeyCode.Keypad8))
		{
			NextTileMap();
		}
		if (Input.GetKeyDown(KeyCode.Keypad2))
		{
			PreviousTileMap();
		}
	}

	public void SetBirdView()
	{
		MonoSingleton<GameManager>.Instance.CamTarget.SetBirdView();
	}

	/// <summary>
	/// The order matters: the tile is hidden and its decorations removed while the old index is
	/// still valid, then the index wraps and the new tile is decorated and shown.
	/// </summary>
	public void NextTile(int aIncrementBy = 1)
	{
		GetCurrentTile().gameObject.SetActive(false);
		ExitMode();
		m_CurrentTileIndex += aIncrementBy;
		// Wraps forward: with 10 tiles, index 9 + 1 gives 10 % 10 = 0.
		m_CurrentTileIndex = ((m_CurrentTileIndex % GetCurrentTileList().Count + GetCurrentTileList().Count) % GetCurrentTileList().Count);
		EnterMode();
		GetCurrentTile().gameObject.SetActive(true);
	}

	public void PreviousTile(int aDecrementBy = 1)
	{
		GetCurrentTile().gameObject.SetActive(false);
		ExitMode();
		m_CurrentTileIndex -= aDecrementBy;
		// Adding Count turns a negative remainder into a valid index: with 10 tiles, 0 - 1 gives
		// (-1 + 10) % 10 = 9.
		m_CurrentTileIndex = ((m_CurrentTileIndex % GetCurrentTileList().Count + GetCurrentTileList().Count) % GetCurrentTileList().Count);
		EnterMode();
		GetCurrentTile().gameObject.SetActive(true);
	}

	public void NextTileMap(int aIncrementBy = 1)
	{
		GetCurrentTile().gameObject.SetActive(false);
		ExitMode();
		m_CurrentTileMapIndex += aIncrementBy;
		m_CurrentTileMapIndex = ((m_CurrentTileMapIndex % m_InstantiatedTilesByMap.Count + m_InstantiatedTilesByMap.Count) % m_InstantiatedTilesByMap.Count);
		// The tile index is reset so it cannot exceed the length of the new map's list.
		m_CurrentTileIndex = 0;
		EnterMode();
		GetCurrentTile().gameObject.SetActive(true);
	}

	public void PreviousTileMap(int aDecrementBy = 1)
	{
		GetCurrentTile().gameObject.SetActive(false);
		ExitMode();
		m_CurrentTileMapIndex -= aDecrementBy;
		m_CurrentTileMapIndex = ((m_CurrentTileMapIndex % m_InstantiatedTilesByMap.Count + m_InstantiatedTilesByMap.Count) % m_InstantiatedTilesByMap.Count);
		m_CurrentTileIndex = 0;
		EnterMode();
		GetCurrentTile().gameObject.SetActive(true);
	}

	/// <summary>
	/// Takes one pooled indicator for each slot that accepts the current meeple type, or for every
	/// slot when m_AllSlots is set. Each indicator gets the first player colour and is parented to
	/// its slot at zero local offset, so it moves and turns with the tile.
	/// </summary>
	private void AddMeepleSlotIndicator()
	{
		for (int i = 0; i < GetCurrentTile().m_TileData.m_MeepleSlot.Count; i++)
		{
			MeepleSlot meepleSlot = GetCurrentTile().m_TileData.m_MeepleSlot[i];
			if (m_AllSlots || meepleSlot.AcceptMeepleType(m_CurrentMeepleType))
			{
				GameObject indicatorObject = MonoSingleton<GameManager>.Instance.PoolCreatorGame.GetObject(EPooledObject.EMeepleSlot);
				MeepleSlotObj indicator = indicatorObject.GetComponent<MeepleSlotObj>();
				indicator.ShowMesh();
				indicator.SetMeepleType(m_CurrentMeepleType);
				indicator.MeepleMask = meepleSlot.MeepleType;
				indicator.SetColor(MonoSingleton<GameManager>.Instance.m_PlayerColor[0]);
				indicatorObject.transform.SetParent(meepleSlot.transform);
				indicatorObject.transform.localPosition = Vector3.zero;
				indicatorObject.transform.localRotation = Quaternion.identity;
				indicator.ShowMesh();
				m_MeepleSlotObjList.Add(indicator);
			}
		}
	}

	/// <summary>
	/// Places one pooled meeple of the current type on each qualifying slot, using the same filter
	/// as the indicators, and initialises its orientation component against that slot.
	/// </summary>
	private void AddMeeples()
	{
		for (int i = 0; i < GetCurrentTile().m_TileData.m_MeepleSlot.Count; i++)
		{
			MeepleSlot meepleSlot = GetCurrentTile().m_TileData.m_MeepleSlot[i];
			if (!m_AllSlots && !meepleSlot.AcceptMeepleType(m_CurrentMeepleType))
			{
				continue;
			}
			GameObject meepleObject = MonoSingleton<GameManager>.Instance.PoolCreatorGame.GetObject(GetMeeplePoolObject(m_CurrentMeepleType));
			m_MeepleObjList.Add(meepleObject);
			Meeple meeple = meepleObject.GetComponent<Meeple>();
			meeple.transform.SetParent(meepleSlot.transform);
			meeple.transform.localPosition = Vector3.zero;
			meeple.transform.localRotation = Quaternion.identity;
			OrientMeepleTowardsCam orientation = meeple.GetComponent<OrientMeepleTowardsCam>();
			orientation.Slot = meepleSlot;
			orientation.Init();
		}
	}

	private void RemoveMeepleSlotIndicator()
	{
		for (int i = 0; i < m_MeepleSlotObjList.Count; i++)
		{
			MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject(m_MeepleSlotObjList[i].gameObject);
		}
		// The list is cleared after the objects are returned, so a later ExitMode does not return
		// the same objects again.
		m_MeepleSlotObjList.Clear();
	}

	private void RemoveMeeples()
	{
		foreach (GameObject meepleObj in m_MeepleObjList)
		{
			MonoSingleton<GameManager>.Instance.PoolCreatorGame.ReturnObject(meepleObj);
		}
		m_MeepleObjList.Clear();
	}

	/// <summary>
	/// Only shows the meshes of the existing indicators again; it takes no new objects, so a
	/// rotation leaves the pooled set unchanged.
	/// </summary>
	private void UpdateMeepleSlotIndicator()
	{
		for (int i = 0; i < m_MeepleSlotObjList.Count; i++)
		{
			m_MeepleSlotObjList[i].ShowMesh();
		}
	}

	/// <summary>
	/// Reapplies each meeple's orientation according to whether the camera target is in bird view.
	/// </summary>
	private void UpdateMeeple()
	{
		foreach (GameObject meepleObj in m_MeepleObjList)
		{
			OrientMeepleTowardsCam orientation = meepleObj.GetComponent<OrientMeepleTowardsCam>();
			orientation.ChangeRotation(MonoSingleton<GameManager>.Instance.CamTarget.IsBirdView);
		}
	}

	/// <summary>
	/// Turns the tile to its next edge, after the fourth back to the first; the indicators and
	/// meeples are then refreshed so they follow the turned slots.
	/// </summary>
	public void RotateCurrentTile()
	{
		Tile currentTile = GetCurrentTile();
		// The value passed is always an enum value from 0 to 3, because of the modulo 4.
		currentTile.SetRotation((ETileEdge)(((int)currentTile.m_TileData.Rotation + 1) % 4), false);
		UpdateMeepleSlotIndicator();
		UpdateMeeple();
	}

	/// <summary>
	/// Must follow a matching ExitMode; otherwise a second set of decorations is added on top of
	/// the first.
	/// </summary>
	private void EnterMode()
	{
		switch (m_CurrentMode)
		{
		case EMode.MeepleSlot:
			AddMeepleSlotIndicator();
			break;
		case EMode.Meeple:
			AddMeeples();
			break;
		}
		RefreshText();
	}

	private void ExitMode()
	{
		switch (m_CurrentMode)
		{
		case EMode.MeepleSlot:
			RemoveMeepleSlotIndicator();
			break;
		case EMode.Meeple:
			RemoveMeeples();
			break;
		}
	}

	public void ChangeMode()
	{
		// Exits with the old mode before switching, so the objects from that mode are the ones
		// removed.
		ExitMode();
		m_CurrentMode = m_CurrentMode.Next();
		EnterMode();
	}

	private void RefreshMode()
	{
		ExitMode();
		EnterMode();
	}

	public void ChangeMeeple()
	{
		// Steps through the meeple types by enum value; reaching Fairy wraps back to Follower, so
		// Fairy itself is never selected here.
		m_CurrentMeepleType++;
		if (m_CurrentMeepleType == EMeepleType.Fairy)
		{
			m_CurrentMeepleType = EMeepleType.Follower;
		}
		RefreshMode();
	}

	public void ToggleAllSlots()
	{
		ExitMode();
		// The flag is flipped between exit and enter because it changes which slots EnterMode
		// decorates; ExitMode removes by list, so the flag does not affect it.
		m_AllSlots = !m_AllSlots;
		EnterMode();
	}

	/// <summary>
	/// Maps a meeple type to its pool key; any other value falls back to the follower object.
	/// </summary>
	private EPooledObject GetMeeplePoolObject(EMeepleType aMeepleType)
	{
		switch (aMeepleType)
		{
		case EMeepleType.Follower:
			return EPooledObject.EMeepleFollower;
		case EMeepleType.Abbot:
			return EPooledObject.EMeepleAbbot;
		case EMeepleType.BigFollower:
			return EPooledObject.EMeepleBigFollower;
		case EMeepleType.Pig:
			return EPooledObject.EMeeplePig;
		case EMeepleType.Builder:
			return EPooledObject.EMeepleBuilder;
		case EMeepleType.Fairy:
			return EPooledObject.EMeepleFairy;
		default:
			return EPooledObject.EMeepleFollower;
		}
	}

	/// <summary>
	/// The labels show the current tile name, the selected map's game version, the mode, the meeple
	/// type and the all-slots flag.
	/// </summary>
	private void RefreshText()
	{
		m_TileNameText.text = GetCurrentTile().name;
		m_TileMapText.text = "Tile Map: " + m_TilesMaps[m_CurrentTileMapIndex]._SelectionGameVersion;
		m_ModeText.text = "Mode: " + m_CurrentMode;
		m_MeepleText.text = "Meeple: " + m_CurrentMeepleType;
		m_AllSlotsText.text = "All Text: " + m_AllSlots;
	}
}
