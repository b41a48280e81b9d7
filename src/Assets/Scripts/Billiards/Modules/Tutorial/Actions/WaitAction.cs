/*
 * Finishes after the given number of seconds through a DOTween delayed call. Perform itself
 * returns immediately.
 */
using DG.Tweening;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class WaitAction : TutorialAction
    {
        private readonly float seconds;

        public WaitAction(float seconds)
        {
            this.seconds = seconds;
        }

        public override void Perform()
        {
            DOVirtual.DelayedCall(seconds, Finish);
        }
    }
}
