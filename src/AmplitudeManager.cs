using UnityEngine;

/// <summary>
/// Reports the player's navigation, matches and shop visits to analytics (the Amplitude service).
/// </summary>
public class AmplitudeManager : MonoSingleton<AmplitudeManager>
{
    public bool ShopItemPurchaseConfirmedFirstParty { get; set; }

    public string LastEvent { get; private set; }

    /// <summary>aFrom and aTo are each an EScreen or an AmplitudeScreen.</summary>
    public void ScreenDisplay(AmplitudeContext aContext, object aFrom, object aTo, AmplitudeNavAction aNavAction, AmplitudeOtherAction aOtherAction = AmplitudeOtherAction.not_applicable)
    {
        Send("screen_display " + aContext + " " + aFrom + " -> " + aTo + " " + aNavAction + " " + aOtherAction);
    }

    public void MatchStop(AmplitudeEndGameReason aReason)
    {
        Send("match_stop " + aReason);
    }

    public void CrossPromoOpened()
    {
        Send("cross_promo_opened");
    }

    public void ShopStart(AmplitudeShopEntryPoint aEntryPoint, EGameVersion aVersion)
    {
        Send("shop_start " + aEntryPoint + " " + aVersion);
    }

    void Send(string aEvent)
    {
        LastEvent = aEvent;
        if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogDeep)
        {
            Debug.Log("AmplitudeManager::" + aEvent);
        }
    }
}
