/*
 * Tweens an image's alpha to zero over FadeInAction.Duration. It then deactivates the image's
 * GameObject before reporting finished, so the next action sees the image hidden.
 */
using DG.Tweening;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class FadeOutAction : TutorialAction
    {
        private readonly Image image;

        public FadeOutAction(Image image)
        {
            this.image = image;
        }

        public override void Perform()
        {
            image.DOFade(0f, FadeInAction.Duration).OnComplete(() =>
            {
                image.gameObject.SetActive(false);
                Finish();
            });
        }
    }
}
