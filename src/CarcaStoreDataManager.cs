using System.Collections.Generic;
using Billing;
using Snowstorm.Serialization.Json;
using UnityEngine;

/// <summary>
/// The store's data: which items exist and which are shown, read from the store's data file, and
/// the purchases asked of the billing service. Whether an item is bought is kept by IAPStoreData,
/// never here.
/// </summary>
public class CarcaStoreDataManager : MonoSingleton<CarcaStoreDataManager>
{
    const string STORE_ITEMS_PATH = "StoreItems";

    public List<StoreItem> m_StoreItems;

    protected override void Init()
    {
        m_StoreItems = Json.FromJson<List<StoreItem>>(Resources.Load<TextAsset>(STORE_ITEMS_PATH).text);
        BillingService.Initialize(OnPurchaseAnswer);
    }

    /// <summary>
    /// Asks the billing service for the store item holding the expansion; the answer comes back
    /// through OnPurchaseAnswer.
    /// </summary>
    public void BuyStoreItem(EGameVersion aVersion)
    {
        BillingService.Purchase(GetStoreItemContainingExpansion(aVersion).Item.ToString());
    }

    /// <summary>
    /// A paid purchase is recorded by the game manager, an unpaid one shows its failure.
    /// </summary>
    void OnPurchaseAnswer(string aProductId, bool aPaid)
    {
        EGameVersion aVersion = m_StoreItems.Find(t => t.Item.ToString() == aProductId).GameVersion;
        if (aPaid)
        {
            MonoSingleton<GameManager>.Instance.BuyNewContentSucess(aVersion, true);
        }
        else
        {
            MonoSingleton<GameManager>.Instance.BuyNewContentFail(aVersion, true);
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
