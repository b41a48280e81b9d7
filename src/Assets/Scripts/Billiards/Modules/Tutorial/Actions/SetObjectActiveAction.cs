/*
 * Activates or deactivates one GameObject and finishes in the same call, so the next action of the
 * step starts immediately.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class SetObjectActiveAction : TutorialAction
    {
        private readonly GameObject target;
        private readonly bool active;

        public SetObjectActiveAction(GameObject target, bool active)
        {
            this.target = target;
            this.active = active;
        }

        public override void Perform()
        {
            target.SetActive(active);
            Finish();
        }
    }
}
