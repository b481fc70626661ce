using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's data: which items exist and which are shown. Whether an item is bought is kept by
/// IAPStoreData, never here.
/// </summary>
public class CarcaStoreDataManager : MonoSingleton<CarcaStoreDataManager>
{
    public List<StoreItem> m_StoreItems;

    protected override void Init()
    {
        if (m_StoreItems == null || m_StoreItems.Count == 0)
        {
            m_StoreItems = new List<StoreItem>();
            foreach (EStoreItem aItem in System.Enum.GetValues(typeof(EStoreItem)))
            {
                if (aItem == EStoreItem.None)
                {
                    continue;
                }
                string aKey = "CARC_UI_STORE_" + aItem.ToString().ToUpperInvariant();
                m_StoreItems.Add(new StoreItem() { Item = aItem, GameVersion = (EGameVersion)(int)aItem, TitleKey = aKey + "_TITLE", DescKey = aKey + "_DESC", Img = new Sprite(), CanBePurchased = true, VisibleOnStore = true });
            }
        }
    }

    public StoreItem GetStoreItem(EGameVersion aVersion)
    {
        return m_StoreItems.Find(t => t.GameVersion == aVersion);
    }

    public StoreItem GetStoreItemContainingExpansion(EGameVersion aVersion)
    {
        return GetStoreItem(aVersion);
    }

    public StoreItem GetStoreItemContainingExpansion(EStoreItem aItem)
    {
        return m_StoreItems.Find(t => t.Item == aItem);
    }

    public bool IsVisibleOnStore(EStoreItem aItem)
    {
        StoreItem aStoreItem = GetStoreItemContainingExpansion(aItem);
        return aStoreItem != null && aStoreItem.VisibleOnStore;
    }
}
