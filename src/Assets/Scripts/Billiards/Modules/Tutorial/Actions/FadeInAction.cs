/*
 * Activates an image and tweens its alpha back to the alpha it had at construction, over Duration
 * seconds. The tween starts from whatever the alpha is now, and the action finishes when the tween
 * completes.
 */
using DG.Tweening;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class FadeInAction : TutorialAction
    {
        public const float Duration = 0.5f;

        private readonly Image image;
        private readonly float alpha;

        public FadeInAction(Image image)
        {
            this.image = image;
            alpha = image.color.a;
        }

        public override void Perform()
        {
            image.gameObject.SetActive(true);
            image.DOFade(alpha, Duration).OnComplete(Finish);
        }
    }
}
