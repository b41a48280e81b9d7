/*
 * Guest login that contacts no provider. Login marks LoginModel as a logged-in GUEST session and
 * passes GUEST to AutoLoginModel.LoginTo. Logout only clears IsLoggedIn and leaves LoginType as it
 * was.
 */
using UnityEngine;
using Soomla;
using strange.extensions.signal.impl;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using strange.extensions.injector.api;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Analytics.Signals;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
    public class GuestLoginService : ILoginService
    {
        [Inject]
        public LoginModel LoginModel { get; set; }

        [Inject]
        public AutoLoginModel AutoLoginModel { get; set; }

        /// <summary>
        /// Unlike the Facebook and Google services, this dispatches no signals and has no failure
        /// path.
        /// </summary>
        public void Login()
        {
            LoginModel.LoginType.Value = LoginTypes.GUEST;
            LoginModel.IsLoggedIn.Value = true;
            AutoLoginModel.LoginTo(LoginProviders.GUEST);
        }

        public LoginProviders LoginProvider
        {
            get { return LoginProviders.GUEST; }
        }

        public void Logout()
        {
            LoginModel.IsLoggedIn.Value = false;
        }
    }
}
