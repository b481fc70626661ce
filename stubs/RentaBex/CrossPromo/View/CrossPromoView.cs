// Stand-in for the RentaBex cross-promotion plugin's view: it holds the plugin's logic, and its
// "more games" popup draws nothing and only notes that it is shown.
using RentaBex.CrossPromo.Plugin.Logic;
using UnityEngine;

namespace RentaBex.CrossPromo.Plugin.View
{
    public class CrossPromoView : MonoBehaviour
    {
        public CrossPromoLogic CrossPromoLogic = new CrossPromoLogic();

        public bool IsMoreGamesPopupShown { get; private set; }

        public void ShowMoreGamesPopup()
        {
            IsMoreGamesPopupShown = true;
        }
    }
}
