/*
 * Runs a Facebook login, keeps LoginModel in step with it and reports results on the Facebook
 * signals. Init builds a LoginService helper with this object as its event receiver; the helper
 * owns the SoomlaProfile calls, the ProfileEvents subscription and the LoginStatusSignal reports.
 * If SoomlaProfile already has a Facebook session, Login goes straight to the success path.
 * Otherwise the helper starts a login, and one of the three callbacks later ends it by detaching
 * the handlers, updating LoginModel and dispatching the matching signal.
 */
using UnityEngine;
using Soomla;
using Soomla.Profile;
using strange.extensions.signal.impl;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using strange.extensions.injector.api;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Analytics.Signals;


namespace Assets.Scripts.Billiards.App.Services.LoginService
{
    public class FacebookLoginService : ILoginEventService, ILoginService
    {
        [Inject]
        public FacebookLoginSuccededSignal LoginSuccededSignal { get; set; }

        [Inject]
        public FacebookLoginCanceledSignal LoginCanceledSignal { get; set; }

        [Inject]
        public FacebookLoginFailedSignal LoginFailedSignal { get; set; }

        [Inject]
        public LoginModel LoginModel { get; set; }

        [Inject]
        public LoginStatusSignal LoginStatusSignal { get; set; }

        [Inject]
        public StartLogingSignal StartLogingSignal { get; set; }

        private LoginService LoginService;

        private Provider provider = Provider.FACEBOOK;

        /// <summary>
        /// Runs after every [Inject] property has been set, so LoginModel and both signals exist
        /// when they are handed to the helper. Login and Logout use the helper, so this must have
        /// run before either is called.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            LoginService = new LoginService(provider, this, LoginModel, LoginStatusSignal, StartLogingSignal);        
        }

        public void Login()
        {
            if (SoomlaProfile.IsLoggedIn(provider))
            {
                DispatchLoginSucceded();
            }
            else
            {
                // The result of the Android package check is passed to AttemptLogin as its
                // autoLogin argument.
                bool isFacebookAppMissing = !AndroidHelpers.CheckAppIsInstalled("com.facebook.katana");
                LoginService.AttemptLogin(isFacebookAppMissing);
            }
        }

        public LoginProviders LoginProvider
        {
            get { return LoginProviders.FACEBOOK; }
        }

        /// <summary>
        /// LoginModel is marked as logged in before the success data is built, so IsLoggedIn stays
        /// true even when the null-data branch reports a failure.
        /// </summary>
        private void DispatchLoginSucceded()
        {
            LoginModel.IsDurringLogin.Value = false;
            LoginModel.LoginType.Value = LoginTypes.FACEBOOK;
            LoginModel.IsLoggedIn.Value = true;
            var loginData = CreateLoginSuccededDataHelper.GetLoginSuccededData(provider);
            if (loginData != null)
            {
                LoginSuccededSignal.Dispatch(loginData);
            }
            else
            {
                LoginFailedSignal.Dispatch();
            }
        }

        public void Logout()
        {
            if (LoginService.IsLoggedIn())
            {
                LoginService.Logout();
            }
        }

        public void OnLoginFinished(UserProfile userProfileJson, bool autologin, string payload)
        {
            LoginService.RemoveDelegateListeners();
            DispatchLoginSucceded();
            LoginService.OnLoginFinished();
        }

        public void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
        {
            LoginService.OnLoginFailed();
            LoginService.RemoveDelegateListeners();
            LoginFailedSignal.Dispatch();
            LoginModel.IsDurringLogin.Value = false;
            LoginModel.IsLoggedIn.Value = false;
        }

        public void OnLoginCanceled(Provider provider, bool autoLogin, string payload)
        {
            LoginService.OnLoginCanceled();
            LoginService.RemoveDelegateListeners();
            LoginCanceledSignal.Dispatch();
            LoginModel.IsDurringLogin.Value = false;
            LoginModel.IsLoggedIn.Value = false;
        }

    }
}
