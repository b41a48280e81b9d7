/*
 * Builds a base URL for each login type by filling the format's placeholder with the login type's
 * name in lower case.
 */
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Common.Models
{
    public static class WebAddress
    {
        private const string Address = "http://{0}.gamestats.example/";

        public static string UrlWithProvider(LoginTypes loginType)
        {
            return string.Format(Address, loginType.ToString().ToLowerInvariant());
        }
    }
}
