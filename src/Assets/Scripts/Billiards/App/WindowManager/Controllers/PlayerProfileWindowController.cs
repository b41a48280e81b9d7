/*
 * Window controller for the player profile: multitouch is off while the window is active and back
 * on after deactivation, and analytics purchases are tagged by whose profile is shown.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public class PlayerProfileWindowController : WindowController
    {
        public PlayerProfileWindowController() : base() { }

        [Inject]
        public EnableMultitouchSignal EnableMultitouchSignal { get; set; }
        [Inject]
        public DisableMultitouchSignal DisableMultitouchSignal { get; set; }

        public override void Activate()
        {
            base.Activate();
            DisableMultitouchSignal.Dispatch();
        }

        public override void Deactivate()
        {
            // Does not call the base Deactivate; if a child PlayerProfileReplaceContent exists, it
            // replaces its content.
            var profileController = gameObject.GetComponentInChildren<PlayerProfileReplaceContent>();
            if (profileController != null)
			{
				profileController.replaceContent();
			}

            EnableMultitouchSignal.Dispatch();
        }

        public override PurchasePlaces GetAnalyticsPurchasePlace()
        {
            // Needs a child PlayerProfileModelController; IsMyProfile chooses Player_Profile,
            // otherwise Opponent_Profile.
            return GetComponentInChildren<PlayerProfileModelController>().IsMyProfile ? PurchasePlaces.Player_Profile : PurchasePlaces.Opponent_Profile;
        }
    }
}
