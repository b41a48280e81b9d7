/*
 * Dispatches the window-close signal, then runs the base exit animation while timing completion
 * separately from it.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager {
    using Assets.Scripts.Billiards.App.Signals;
    using DG.Tweening;
    using System;

    public class MultiplayerTableAnimation : AnimationBetweenScene {

        public MultiplayerTableAnimation() {
        }

        [Inject]
        public CloseAllWindowsSignal CloseAllWindowsSignal { get; set; }

        public override void AnimationOut(float AnimationTime, Action OnComplete) {
            this.CloseAllWindowsSignal.Dispatch();
            if (AnimationTime <= 0f) {
                this.DisableCameras();
            }
            base.AnimationOut(AnimationTime, () => { });
            // The base animation gets an empty callback, so OnComplete fires 0.5 seconds later on
            // unscaled time, even when AnimationTime is longer.
            DOVirtual.DelayedCall(0.5f, () => OnComplete(), true);
        }
    }
}
