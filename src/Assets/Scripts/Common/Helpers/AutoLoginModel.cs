/*
 * Remembers one login provider by storing its enum name in PlayerPrefs, and IsLoggedTo compares
 * against the stored name. Save writes the change out immediately instead of at application quit.
 */
using Assets.Scripts.Billiards.App.Services.LoginService;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class AutoLoginModel
    {
        private const string LoginProviderKey = "AutoLoginProvider";

        public void LoginTo(LoginProviders loginProvider)
        {
            PlayerPrefs.SetString(LoginProviderKey, loginProvider.ToString());
            PlayerPrefs.Save();
        }

        public bool IsLoggedTo(LoginProviders loginProvider)
        {
            return PlayerPrefs.GetString(LoginProviderKey) == loginProvider.ToString();
        }
    }
}
