using allalor.screenmanager;
using UnityEngine;

/// <summary>
/// The rules and tutorials, opened from the options: a row for the base game, then one per store
/// item, each opening its rules and, where the version has one, its tutorial. Back returns to the
/// options.
/// </summary>
public class RulesAndTutorialScreen : BaseScreen
{
    public RulesNTutorialsElement m_PrefabElement;
    public Transform m_ElementParent;

    protected override void Awake()
    {
        base.Awake();
        // The base game is no store item: its row bears the main rules' title.
        AddElement(new StoreItem() { TitleKey = "CARC_UI_RULES_TAB_MAINRULES" }, EGameVersion.Base);
        foreach (StoreItem tItem in MonoSingleton<CarcaStoreDataManager>.Instance.m_StoreItems)
        {
            AddElement(tItem, tItem.GameVersion);
        }
    }

    void AddElement(StoreItem aItem, EGameVersion aVersion)
    {
        Instantiate(m_PrefabElement, m_ElementParent).SetElement(aItem, aVersion);
    }

    #region Button Methods
    public void OnBackClick()
    {
        OnSecureClick(ShowLastScreenAndCloseCurrent);
    }
    #endregion
}
