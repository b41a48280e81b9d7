/*
 * Finishes closing one window that the model has already removed. It plays the window's
 * out-animations, then destroys or deactivates its GameObject, and updates the camera and
 * all-closed state from what the model still holds. While an animation runs,
 * WindowAnimationModel.IsAnimationPlay is true, and InputWindowController uses that to block
 * input.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class CloseWindowCommand : strange.extensions.command.impl.Command
    {
        public CloseWindowCommand()
        {
        }

        [Inject]
        public WindowContentVO removedWindowVO { get; set; }
        
        [Inject]
        public WindowManagerModel WindowManagerModel { get; set; }
        
        [Inject]
        public CameraActivatorChangeValueSignal CameraActivatorChangeValue { get; set; }

        [Inject]
        public AllWindowClosedSignal AllWindowClosedSignal { get; set; }

        [Inject]
        public WindowAnimationModel WindowAnimationModel { get; set; }

        /// <summary>
        /// Make correct setting if we close window
        /// </summary>
        public override void Execute()
        {
            // Stops tweens that target this window's VO without completing them, so an unfinished
            // opening animation cannot keep running after closing starts.
            DOTween.Kill(removedWindowVO, false);

            if (removedWindowVO != null)
            {
                HandleAnimation(removedWindowVO.GameObject, removedWindowVO.Destroyable);
            }
           
            // Checked after removal, so the camera flag reflects only the windows still open.
            if (!WindowManagerModel.HaveFullScreenWindow)
            {
                CameraActivatorChangeValue.Dispatch(false);
            }

            if(WindowManagerModel.Count == 0)
            {
                AllWindowClosedSignal.Dispatch();
            }
        }

        private void HandleAnimation(GameObject windowObject, bool destroyOnComplete)
        {
            if (windowObject != null)
            {
                // Each IWindowAnimationOut on the window supplies one tween, and each tween's
                // completion runs FinishAnimation.
                IWindowAnimationOut[] animations = windowObject.GetComponents<IWindowAnimationOut>();

                if (animations != null && animations.Length > 0)
                {
                    foreach (var animation in animations)
                    {
                        animation.AnimationOut()
                                 .OnStart(StartAnimation)
                                 .OnComplete(
                                     () =>
                                     {
                                         FinishAnimation(windowObject, destroyOnComplete);
                                         EndAnimation();
                                     }
                                 )
                                 .OnKill(
                                     () =>
                                 {
                                     // Clears the flag on kill too, so input is not left blocked
                                     // when a tween is stopped before it completes.
                                     EndAnimation();
                                 });
                    }
                }
                else
                {
                    // With no out-animations the window is removed at once.
                    FinishAnimation(windowObject, destroyOnComplete);
                    EndAnimation();
                }
            }

        }

        private void FinishAnimation(GameObject windowObject, bool destroyOnComplete)
        {
            // Destroyable windows are destroyed; the rest are only deactivated, so the same object
            // can be shown again.
            if (destroyOnComplete)
            {
                Object.Destroy(windowObject);
            }
            else
            {
                windowObject.SetActive(false);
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
