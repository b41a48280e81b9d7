// Stands in for Soomla Profile's UserProfile: the signed-in user of a provider.
using System.Collections.Generic;

namespace Soomla.Profile
{
    public class UserProfile
    {
        public string ProfileId;
        public Dictionary<string, object> Extra = new Dictionary<string, object>();
    }
}
