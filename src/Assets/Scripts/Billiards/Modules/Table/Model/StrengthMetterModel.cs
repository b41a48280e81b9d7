/*
 * Two notifiable flags, one for visibility and one for activity, both initially true.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class StrengthMetterModel
    {
        public NotifiableValue<bool> IsVisible = new NotifiableValue<bool>(true);

        public NotifiableValue<bool> IsActive = new NotifiableValue<bool>(true);
    }
}
