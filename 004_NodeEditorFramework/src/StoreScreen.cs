using allalor.screenmanager;

/// <summary>
/// The store, opened on one expansion: it asks the store for that expansion's purchase. The answer
/// goes to GameManager.BuyNewContentSucess or BuyNewContentFail.
/// </summary>
public class StoreScreen : BaseScreen
{
    /// <summary>
    /// aInfos holds the expansion, then a flag (see NewDLCScreen.OnBuyClick).
    /// </summary>
    public override void SetInfos(object aInfos)
    {
        MonoSingleton<CarcaStoreDataManager>.Instance.BuyStoreItem((EGameVersion)((object[])aInfos)[0]);
    }
}
