/*
 * Empty value object with no fields or behaviour.
 */
namespace Assets.Scripts.Billiards.Modules.QuickOffer
{
    public class NotEnoughResourcesVO
    {
    }
}
