/*
 * Limits the choosable variants to Snooker, which keeps RealGameTypes.Snooker's value, 4.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum AvailableGameTypes
    {
        Snooker = RealGameTypes.Snooker
    }
}
