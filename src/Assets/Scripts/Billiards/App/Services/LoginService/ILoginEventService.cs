/*
 * Receives login results from Soomla Profile: a finished login with its user profile, or a failure
 * or cancellation for a provider. Each result carries the autologin flag and the payload.
 */
using Soomla.Profile;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
	public interface ILoginEventService
	{
		void OnLoginFinished(UserProfile userProfileJson, bool autologin, string payload);

		void OnLoginFailed(Provider provider, string message, bool autoLogin, string payload);

		void OnLoginCanceled(Provider provider, bool autoLogin, string payload);
	}
}
