/*
 * Notifiable visibility flag for precise aiming, initially visible.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class PreciseAimingModel
    {
        public NotifiableValue<bool> IsVisible = new NotifiableValue<bool>(true);
    }
}
