using Assets.Scripts.Billiards.App.Analytics.Helper;
using UnityEngine;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public abstract class WindowController : StrangeBehaviour, IWindow, IWindowActivate, IWindowDeactive, IForceInject
    {
        [SerializeField]
        private bool canAnimateIn;

        [SerializeField]
        private Camera camera;

        public virtual PurchasePlaces GetAnalyticsPurchasePlace() { return default(PurchasePlaces); }

        public virtual void Activate()
        {
            transform.gameObject.SetActive(true);   // Should be Override when were need (if TopBar needs to be activated too, etc.).
        }

        public virtual void Deactivate()
        {
            transform.gameObject.SetActive(false);  // Should be Override when were need.
        }

        public bool CanAnimate()
        {
            return canAnimateIn;
        }

        public virtual void SetWindowOrder(int order)
        {
            camera.depth = 10 + order * 5;
        }
    }
}
