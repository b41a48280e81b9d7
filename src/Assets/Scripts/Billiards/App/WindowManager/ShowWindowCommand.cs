/*
 * Command run with a WindowContentVO that puts the window on top of the stack, starts its
 * in-animations and updates camera activation. A full-screen window sends true on the camera
 * signal after 0.5 s, the same delay the model waits before hiding the window beneath it. A
 * non-full-screen window sends false at once, but only when no full-screen window is anywhere on
 * the stack. Animation start and end toggle the shared IsAnimationPlay flag.
 */
using Assets.Scripts.Billiards.App.Signals;
using DG.Tweening;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class ShowWindowCommand : Command
    {
        [Inject]
        public WindowManagerModel WindowManagerModel { get; set; }

        [Inject]
        public WindowContentVO windowContent { get; set; }

        [Inject]
        public CameraActivatorChangeValueSignal CameraActivatorChangeValue { get; set; }

        [Inject]
        public WindowAnimationModel WindowAnimationModel { get; set; }


        public override void Execute()
        {
            var currentContent = windowContent.GameObject;
            // The 0.5 s is how long the model waits before a full-screen window hides the previous
            // top window.
            WindowManagerModel.ShowWindow(windowContent, 0.5f);

            AnimateIn(currentContent);

            if (windowContent.IsFullScreen)
            {
                // Targeting the VO lets this delayed call be killed through DOTween by that same
                // object.
                DOVirtual.DelayedCall(0.5f, () => { CameraActivatorChangeValue.Dispatch(true); }).SetTarget(windowContent);
            }
            else
            {
                if (!WindowManagerModel.HaveFullScreenWindow)
                {
                    CameraActivatorChangeValue.Dispatch(false);   
                }
            }
        }

        private void AnimateIn(GameObject window)
        {
            // Only components on the window's root object are found, not on its children.
            var animations = window.GetComponents<IWindowAnimationIn>();
            if (animations != null)
            {
                foreach (var anim in animations)
                {
                    // OnKill also clears the flag, so an interrupted tween cannot leave
                    // IsAnimationPlay stuck at true; on normal completion EndAnimation may run
                    // twice, which only sets false again.
                    anim.AnimationIn().OnStart(StartAnimation).OnComplete(EndAnimation).OnKill(EndAnimation);
                }
            }
        }

        private void StartAnimation()
        {
            WindowAnimationModel.IsAnimationPlay.Value = true;
        }

        private void EndAnimation()
        {
            WindowAnimationModel.IsAnimationPlay.Value = false;
        }
    }
}
