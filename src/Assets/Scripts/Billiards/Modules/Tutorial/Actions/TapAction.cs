/*
 * Shows a tap indicator and finishes on the first release that follows a press made after Perform.
 * It never fails, and it never hides the indicator itself.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class TapAction : TutorialAction
    {
        private readonly Signal touchUp;
        private readonly Signal touchDown;
        private readonly TapIndicator indicator;
        private bool pressed;

        public TapAction(Signal touchUp, Signal touchDown, TapIndicator indicator)
        {
            this.touchUp = touchUp;
            this.touchDown = touchDown;
            this.indicator = indicator;
        }

        public override void Perform()
        {
            pressed = false;
            indicator.gameObject.SetActive(true);
            touchDown.AddListener(OnTouchDown);
            touchUp.AddListener(OnTouchUp);
        }

        private void OnTouchDown()
        {
            pressed = true;
        }

        /// <summary>
        /// A release with no earlier press is ignored, such as one from a touch that began before
        /// Perform. Both listeners stay attached until a full press and release.
        /// </summary>
        private void OnTouchUp()
        {
            if (pressed)
            {
                touchDown.RemoveListener(OnTouchDown);
                touchUp.RemoveListener(OnTouchUp);
                Finish();
            }
        }
    }
}
