/*
 * Logs in to Facebook through SoomlaProfile and reports the outcome on the injected Facebook
 * success, cancel and failure signals. If SoomlaProfile already holds a Facebook session, Login
 * reports at once. Otherwise it dispatches StartLogingSignal, subscribes its three handlers to
 * ProfileEvents and starts a SoomlaProfile login; whichever handler then fires unsubscribes all
 * three. Success is reported only when CreateLoginSuccededDataHelper returns data, and a null
 * result is reported as a failure.
 */
using Soomla.Profile;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
	public class CheckFacebookLoginService : ILoginEventService, ILoginService
	{
		private Provider provider = Provider.FACEBOOK;

		[Inject]
		public FacebookLoginSuccededSignal LoginSuccededSignal { get; set; }

		[Inject]
		public FacebookLoginCanceledSignal LoginCanceledSignal { get; set; }

		[Inject]
		public FacebookLoginFailedSignal LoginFailedSignal { get; set; }

		[Inject]
		public StartLogingSignal StartLogingSignal { get; set; }

		public void Login()
		{
			// Detaching first drops any subscription left by an earlier attempt that has not
			// finished yet. Unsubscribing a handler that is not attached leaves the event
			// unchanged, so this is also fine when nothing was subscribed.
			if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
			{
				RemoveListener();
				var loginData = Common.Helpers.CreateLoginSuccededDataHelper.GetLoginSuccededData(provider);
				if (loginData != null)
				{
					LoginSuccededSignal.Dispatch(loginData);
				}
				else
				{
					LoginFailedSignal.Dispatch();
				}
			}
			else
			{
				// Subscribing comes after the dispatch, so any listener that reacts to the start
				// of a login runs before this instance attaches its handlers.
				StartLogingSignal.Dispatch();
				AddListener();
				SoomlaProfile.Login(Provider.FACEBOOK);
			}
		}

		public LoginProviders LoginProvider
		{
			get { return LoginProviders.FACEBOOK; }
		}

		private void AddListener()
		{
			ProfileEvents.OnLoginFinished += OnLoginFinished;
			ProfileEvents.OnLoginFailed += OnLoginFailed;
			ProfileEvents.OnLoginCancelled += OnLoginCanceled;
		}

		private void RemoveListener()
		{
			ProfileEvents.OnLoginFinished -= OnLoginFinished;
			ProfileEvents.OnLoginFailed -= OnLoginFailed;
			ProfileEvents.OnLoginCancelled -= OnLoginCanceled;
		}

		private void DispatchLoginSucceded()
		{
			var loginData = Common.Helpers.CreateLoginSuccededDataHelper.GetLoginSuccededData(provider);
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
			SoomlaProfile.Logout(Provider.FACEBOOK);
		}

		/// <summary>
		/// Makes the same success-or-failure decision as the already-logged-in branch of Login, but
		/// only after SoomlaProfile has completed the login.
		/// </summary>
		public void OnLoginFinished(UserProfile userProfileJson, bool autologin, string payload)
		{
			RemoveListener();
			var loginData = Common.Helpers.CreateLoginSuccededDataHelper.GetLoginSuccededData(provider);
			if (loginData != null)
			{
				LoginSuccededSignal.Dispatch(loginData);
			}
			else
			{
				LoginFailedSignal.Dispatch();
			}
		}

		public void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload)
		{
			LoginFailedSignal.Dispatch();
			RemoveListener();
		}

		public void OnLoginCanceled(Provider provider, bool autoLogin, string payload)
		{
			LoginCanceledSignal.Dispatch();
			RemoveListener();
		}
	}
}
