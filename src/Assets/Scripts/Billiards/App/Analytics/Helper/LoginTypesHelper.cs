/*
 * Extension that turns a LoginTypes value into its enum name in lowercase, so NONE becomes "none".
 */
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public static class LoginTypesHelper
    {
        public static string ToPrettyString(this LoginTypes loginType)
        {
            return loginType.ToString().ToLowerInvariant();
        }
    }
}
