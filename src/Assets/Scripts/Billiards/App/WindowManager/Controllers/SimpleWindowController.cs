/*
 * Concrete window controller that keeps the base show, hide and ordering behaviour and reports the
 * default purchase place for analytics.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public class SimpleWindowController : WindowController
    {
         public override PurchasePlaces GetAnalyticsPurchasePlace()
         {
            return default(PurchasePlaces);
         }
    }
}
