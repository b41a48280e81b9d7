/*
 * Names the two optional bonus features: progressive bonus and scratch cards.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum FeatureType
    {
        PROGRESSIVE_BONUS,
        SCRATCH_CARDS
    }
}
