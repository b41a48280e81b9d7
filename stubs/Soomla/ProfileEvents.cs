// Stands in for Soomla Profile's ProfileEvents: the login answers (finished, failed, cancelled).
using System;

namespace Soomla.Profile
{
    public static class ProfileEvents
    {
        public static Action<UserProfile, bool, string> OnLoginFinished = delegate { };
        public static Action<Provider, string, bool, string> OnLoginFailed = delegate { };
        public static Action<Provider, bool, string> OnLoginCancelled = delegate { };
    }
}
