/*
 * Declares each login signal as its own strange Signal subclass so the injector can bind and
 * inject each one separately, and defines the success payload. Success signals carry a
 * LoginSuccededData. Cancel, failure, start and request signals carry nothing, and
 * ParseFriendsDataSignal carries a JSON value.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
    public class SgsLoginViaGuestRequestedSignal : Signal
    {
    }

    public class SgsLoginViaFacebookRequestedSignal : Signal
    {
    }

    public class SgsLoginViaGooglePlusRequestedSignal : Signal
    {
    }

    public class FakeSgsLoginRequestedSignal : Signal
    {
    }

    public class StartLogingSignal : Signal
    {
    }

    public class FacebookLoginSuccededSignal : Signal<LoginSuccededData>
    {
    }

    public class GooglePlusLoginSuccededSignal : Signal<LoginSuccededData>
    {
    }

    public class FacebookLoginCanceledSignal : Signal
    {

    }

    public class GooglePlusLoginCanceledSignal : Signal
    {

    }

    public class FacebookLoginFailedSignal : Signal
    {
    }

    public class GooglePlusLoginFailedSignal : Signal
    {
    }

    /// <summary>
    /// Immutable pair of user id and access token; both fields are set only in the constructor.
    /// </summary>
    public class LoginSuccededData
    {
        public readonly string UserId;

        public readonly string AccessToken;

        public LoginSuccededData(string UserId, string AccessToken)
        {
            this.UserId = UserId;
            this.AccessToken = AccessToken;
        }
    }

	public class ParseFriendsDataSignal : Signal<JSON>
	{
	}
}
