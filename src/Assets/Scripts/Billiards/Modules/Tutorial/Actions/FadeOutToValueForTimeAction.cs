/*
 * Fades every active Image under a target, the target itself included, to one alpha over a given
 * time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class FadeOutToValueForTimeAction : TutorialAction
    {
        private readonly GameObject target;
        private readonly float value;
        private readonly float time;

        public FadeOutToValueForTimeAction(GameObject target, float value, float time)
        {
            this.target = target;
            this.value = value;
            this.time = time;
        }

        public override void Perform()
        {
            foreach (var image in target.GetComponentsInChildren<Image>())
            {
                image.DOFade(value, time);
            }
            // Completion is timed apart from the tweens. The action therefore still finishes after
            // the given time when the target has no images.
            DOVirtual.DelayedCall(time, Finish);
        }
    }
}
