/*
 * Holds the input-block flag as a NotifiableValue that starts as false.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.Models
{
    public class BlockInputModel
    {
        public NotifiableValue<bool> Block;

        public BlockInputModel()
        {
            Block = new NotifiableValue<bool>(false);
        }
    }
}
