/*
 * Logs that the cross-promo screen opened, then waits frame by frame until the view's REST
 * connection reports connected before showing the more-games popup.
 */
using RentaBex.CrossPromo.Plugin.View;
using allalor.screenmanager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossPromoScreen : BaseScreen
{
    public CrossPromoView m_CrossPromoView;

    private IEnumerator Start()
    {
        MonoSingleton<AmplitudeManager>.Instance.CrossPromoOpened();

        while (m_CrossPromoView.CrossPromoLogic.ConnectionStatus != RentaBex.CrossPromo.Plugin.Logic.CrossPromoLogic.RestAPIConnectionStatus.Connected)
        {
            yield return null;
        }

        m_CrossPromoView.ShowMoreGamesPopup();
    }
}
