/*
 * Shared helper that runs one provider's SoomlaProfile login on behalf of an ILoginEventService.
 * AttemptLogin announces the attempt, attaches the receiver's three callbacks to ProfileEvents and
 * calls SoomlaProfile.Login. The receiver's callbacks then call back into OnLoginFinished,
 * OnLoginFailed or OnLoginCanceled, which report the outcome on LoginStatusSignal and detach the
 * callbacks. Every status report carries the provider's ToString() text as its second value.
 */
using UnityEngine;
using Soomla;
using Soomla.Profile;
using strange.extensions.signal.impl;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Analytics.Signals;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
	public class LoginService
	{
	    private Provider provider;
        private ILoginEventService Events;
        private LoginModel LoginModel;
        private LoginStatusSignal LoginStatusSignal;
        private StartLogingSignal StartLogingSignal;

        public LoginService(
            Provider provider, 
            ILoginEventService Events, 
            LoginModel LoginModel,
            LoginStatusSignal LoginStatusSignal,
            StartLogingSignal StartLogingSignal)
        {
            this.provider = provider;
            this.Events = Events;
            this.LoginModel = LoginModel;
            this.LoginStatusSignal = LoginStatusSignal;
            this.StartLogingSignal = StartLogingSignal;

            // Any dispatch of StartLogingSignal detaches this instance's callbacks. A login
            // started elsewhere through the same signal instance therefore stops this one from
            // listening.
            StartLogingSignal.AddListener(RemoveDelegateListeners);
        }

        ~LoginService()
        {
            StartLogingSignal.RemoveListener(RemoveDelegateListeners);
        }
        
        public void AttemptLogin(bool autoLogin = false)
        {
            // This must come before AddDelegateListeners. The dispatch runs this instance's own
            // RemoveDelegateListeners, so attaching first would remove the new callbacks at once.
            StartLogingSignal.Dispatch();
            LoginStatusSignal.Dispatch(LoginStatuses.Attempt, provider.ToString());
            AddDelegateListeners();
            CheckCanLogin(autoLogin);
        }

        public void CheckCanLogin(bool autoLogin = false)
        {
            SoomlaProfile.Login(provider);
        }

        public void Logout()
        {
            LoginModel.IsLoggedIn.Value = false;
            LoginModel.LoginType.Value = LoginTypes.NONE;

            LoginStatusSignal.Dispatch(LoginStatuses.Logout, provider.ToString());
            SoomlaProfile.Logout(provider);
        }

        public void AddDelegateListeners()
        {
            ProfileEvents.OnLoginFinished += Events.OnLoginFinished;
            ProfileEvents.OnLoginFailed += Events.OnLoginFailed;
            ProfileEvents.OnLoginCancelled += Events.OnLoginCanceled;
        }

        public void RemoveDelegateListeners()
        {
            ProfileEvents.OnLoginFinished -= Events.OnLoginFinished;
            ProfileEvents.OnLoginFailed -= Events.OnLoginFailed;
            ProfileEvents.OnLoginCancelled -= Events.OnLoginCanceled;
        }

        /// <summary>
        /// Removing a delegate that is not attached leaves the event unchanged, so this may follow
        /// the receiver's own RemoveDelegateListeners call.
        /// </summary>
        public void OnLoginFinished()
        {
            LoginStatusSignal.Dispatch(LoginStatuses.Success, provider.ToString());
            RemoveDelegateListeners();
        }

        public void OnLoginFailed()
        {
            LoginStatusSignal.Dispatch(LoginStatuses.Failed, provider.ToString());
            RemoveDelegateListeners();

        }

        public void OnLoginCanceled()
        {
            LoginStatusSignal.Dispatch(LoginStatuses.Canceled, provider.ToString());
            RemoveDelegateListeners();
        }

        public bool IsLoggedIn()
        {
            return SoomlaProfile.IsLoggedIn(provider);
        }
	}
}
