/*
 * Builds login data from a provider's stored session. For Facebook it uses the SDK's current
 * access token. For any other provider it uses the stored Soomla profile and its access_token
 * extra. It returns null when the needed token or profile is missing.
 */
using Assets.Scripts.Billiards.App.Services.LoginService;
using Facebook.Unity;
using Soomla.Profile;

namespace Assets.Scripts.Common.Helpers
{
    public static class CreateLoginSuccededDataHelper
    {
        public static LoginSuccededData GetLoginSuccededData(Provider provider)
        {
            if (provider == Provider.FACEBOOK)
            {
                var token = AccessToken.CurrentAccessToken;
                return token == null ? null : new LoginSuccededData(token.UserId, token.TokenString);
            }

            var profile = SoomlaProfile.GetStoredUserProfile(provider);
            object accessToken;
            if (profile == null || !profile.Extra.TryGetValue("access_token", out accessToken))
            {
                return null;
            }
            // The extra must hold a string; any other type makes this cast throw.
            return new LoginSuccededData(profile.ProfileId, (string)accessToken);
        }
    }
}
