/*
 * Window controller contract combining activation, deactivation and forced injection with setting
 * the draw order, a check for whether it may animate, and its analytics purchase place.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public interface IWindow : IWindowActivate, IWindowDeactive, IForceInject
    {
        void SetWindowOrder(int order);

        bool CanAnimate();

        PurchasePlaces GetAnalyticsPurchasePlace();
    }
}
