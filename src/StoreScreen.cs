using allalor.screenmanager;

/// <summary>
/// The store, opened on one expansion: it asks the store for that expansion's purchase. The answer
/// goes to GameManager.BuyNewContentSucess or BuyNewContentFail; once its popup is closed, the
/// store goes back to the screen it was opened from.
/// </summary>
public class StoreScreen : BaseScreen
{
    /// <summary>
    /// Listens before SetInfos asks, as the answer may come at once.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnBuyNewContentSucess, ShowLastScreenAndCloseCurrent);
        MonoSingleton<GenericEventManager>.Instance.AddListener(EGlobalEvent.OnBuyNewContentFail, ShowLastScreenAndCloseCurrent);
    }

    protected override void UnregisterEvents()
    {
        base.UnregisterEvents();
        if (MonoSingleton<GenericEventManager>.IsInstantiated)
        {
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnBuyNewContentSucess, ShowLastScreenAndCloseCurrent);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener(EGlobalEvent.OnBuyNewContentFail, ShowLastScreenAndCloseCurrent);
        }
    }

    /// <summary>
    /// aInfos holds the expansion, then a flag (see NewDLCScreen.OnBuyClick).
    /// </summary>
    public override void SetInfos(object aInfos)
    {
        MonoSingleton<CarcaStoreDataManager>.Instance.BuyStoreItem((EGameVersion)((object[])aInfos)[0]);
    }
}
