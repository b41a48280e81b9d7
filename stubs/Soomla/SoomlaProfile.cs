// Stands in for Soomla Profile's SoomlaProfile: sign-in per provider, answered on the next frame through ProfileEvents.
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace Soomla.Profile
{
    public static class SoomlaProfile
    {
        public enum Answer { Success, Failure, Cancel }

        public static Answer NextLoginAnswer = Answer.Success;

        public static bool Initialized { get; private set; }

        static readonly Dictionary<Provider, UserProfile> loggedIn = new Dictionary<Provider, UserProfile>();
        static readonly List<Action> pending = new List<Action>();

        static SoomlaProfile()
        {
            FrameLoop.Tick += dt =>
            {
                var answers = pending.ToArray();
                pending.Clear();
                foreach (var answer in answers) answer();
            };
            FrameLoop.OnReset += () =>
            {
                Initialized = false;
                loggedIn.Clear();
                pending.Clear();
                NextLoginAnswer = Answer.Success;
                AccessToken.CurrentAccessToken = null;
                ProfileEvents.OnLoginFinished = delegate { };
                ProfileEvents.OnLoginFailed = delegate { };
                ProfileEvents.OnLoginCancelled = delegate { };
            };
        }

        public static void Initialize() { Initialized = true; }

        /// <summary>
        /// No provider is contacted here. The answer set in NextLoginAnswer is delivered through
        /// ProfileEvents on the next frame, and a success signs in a made-up user named after the
        /// provider, whereas Soomla Profile runs the provider's own sign-in.
        /// </summary>
        public static void Login(Provider provider, string payload = "")
        {
            var answer = NextLoginAnswer;
            NextLoginAnswer = Answer.Success;
            pending.Add(() =>
            {
                if (answer == Answer.Failure)
                {
                    ProfileEvents.OnLoginFailed(provider, "login failed", false, payload);
                    return;
                }
                if (answer == Answer.Cancel)
                {
                    ProfileEvents.OnLoginCancelled(provider, false, payload);
                    return;
                }
                var name = provider.ToString().ToLowerInvariant();
                var profile = new UserProfile { ProfileId = name + "-user" };
                if (provider == Provider.FACEBOOK)
                    AccessToken.CurrentAccessToken = new AccessToken(name + "-token", profile.ProfileId);
                else
                    profile.Extra["access_token"] = name + "-token";
                loggedIn[provider] = profile;
                ProfileEvents.OnLoginFinished(profile, false, payload);
            });
        }

        public static void Logout(Provider provider)
        {
            loggedIn.Remove(provider);
            if (provider == Provider.FACEBOOK)
                AccessToken.CurrentAccessToken = null;
        }

        public static bool IsLoggedIn(Provider provider)
        {
            return loggedIn.ContainsKey(provider);
        }

        public static UserProfile GetStoredUserProfile(Provider provider)
        {
            UserProfile profile;
            return loggedIn.TryGetValue(provider, out profile) ? profile : null;
        }
    }
}
