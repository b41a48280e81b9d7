/*
 * At Start, and only if the internet can be reached, dispatches a login request for each provider
 * that AutoLoginModel reports as logged in. Without a connection, nothing is dispatched.
 */
using Assets.Scripts.Billiards.App.Services.LoginService;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.Modules.Lobby.Models;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
    public class AutoLoginController : StrangeBehaviour
    {
        [Inject]
        public SgsLoginViaFacebookRequestedSignal SgsLoginViaFacebookRequestedSignal { get; set; }
        [Inject]
        public SgsLoginViaGooglePlusRequestedSignal SgsLoginViaGooglePlusRequestedSignal { get; set; }
        [Inject]
        public SgsLoginViaGuestRequestedSignal SgsLoginViaGuestRequestedSignal { get; set; }

        [Inject]
        public AutoLoginModel AutoLoginModel { get; set; }

        [Inject]
        public ConnectToInternetModel ConnectToInternetModel { get; set; }

        protected override void Start()
        {
            base.Start();

            if (ConnectToInternetModel.CanConnectToInternet.Value)
            {
                if (AutoLoginModel.IsLoggedTo(LoginProviders.GUEST))
                {
                    SgsLoginViaGuestRequestedSignal.Dispatch();
                }

                // This is separate from the guest check above, so a guest request and one social
                // request can both go out. Facebook takes priority over Google when both are
                // recorded.
                if (AutoLoginModel.IsLoggedTo(LoginProviders.FACEBOOK))
                {
                    SgsLoginViaFacebookRequestedSignal.Dispatch();
                }
                else if (AutoLoginModel.IsLoggedTo(LoginProviders.GOOGLE))
                {
                    SgsLoginViaGooglePlusRequestedSignal.Dispatch();
                }
            }
        }
    }
}
