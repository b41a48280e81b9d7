/*
 * Keeps the set of enabled features; a feature counts as available only if it has been added to
 * the set.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models
{
    public class FeaturesAvailabilityModel
    {
        public readonly HashSet<FeatureType> AvailableFeatures = new HashSet<FeatureType>();

        public bool IsFeatureAvailable(FeatureType feature)
        {
            return AvailableFeatures.Contains(feature);
        }
    }
}
