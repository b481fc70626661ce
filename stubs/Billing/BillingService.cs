// Stand-in for the platform's billing service (the store's purchases): every purchase request is
// answered unpaid. Only a test's own call to RecordPurchase answers a product paid; nothing in the
// program calls it.
using System;

namespace Billing
{
    public static class BillingService
    {
        private static Action<string, bool> s_OnPurchaseAnswer;

        /// <summary>Sets who gets the answers (product id, paid); the last one set gets them.</summary>
        public static void Initialize(Action<string, bool> aOnPurchaseAnswer)
        {
            s_OnPurchaseAnswer = aOnPurchaseAnswer;
        }

        public static void Purchase(string aProductId)
        {
            s_OnPurchaseAnswer(aProductId, false);
        }

        /// <summary>A purchase completed outside the program, for tests only.</summary>
        public static void RecordPurchase(string aProductId)
        {
            s_OnPurchaseAnswer(aProductId, true);
        }
    }
}
