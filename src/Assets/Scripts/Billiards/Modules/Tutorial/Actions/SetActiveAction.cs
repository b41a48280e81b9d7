/*
 * Writes one boolean to each given notifiable flag in array order, then finishes at once. With no
 * flags passed, it just finishes.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class SetActiveAction : TutorialAction
    {
        private readonly bool value;
        private readonly NotifiableValue<bool>[] flags;

        public SetActiveAction(bool value, params NotifiableValue<bool>[] flags)
        {
            this.value = value;
            this.flags = flags;
        }

        public override void Perform()
        {
            foreach (var flag in flags)
            {
                flag.Value = value;
            }
            Finish();
        }
    }
}
