/*
 * Keeps a single current scene and switches to each new one received through the change-scene
 * signal. The first scene received just becomes current, with no animation. Each later scene
 * slides in while the current one slides out over the same time. When the out animation completes,
 * the old scene is destroyed and the new one becomes current.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using Assets.Scripts.Billiards.App.WindowManager;
    using Assets.Scripts.Common.Helpers;


    using UnityEngine;

    public class SceneAnimationManager : StrangeBehaviour
    {
        [Inject]
        public ChangeSceneSignal ChangeContent { get; set; }

        private GameObject currentScene;

        protected override void Start()
        {
            base.Start();
            this.ChangeContent.AddListener(this.OnChangeContent);
            this.currentScene = null;
        }

        protected override void OnDestroy()
        {
            this.ChangeContent.RemoveListener(this.OnChangeContent);
            base.OnDestroy();
        }

        /// <summary>
        /// Both scenes need a component implementing IAnimationBetweenScene; the first call only
        /// records the scene.
        /// </summary>
        private void OnChangeContent(GameObject newScene, bool showImmediately)
        {
            if (this.currentScene == null)
            {
                this.currentScene = newScene;
                return;
            }

            // Zero when switching immediately, otherwise the fast window animation speed.
            var animationTime = showImmediately ? 0 : WindowAnimationModel.AnimationSpeed.Fast;
            DG.Tweening.DOVirtual.DelayedCall(
                0,
                () =>
                    {
                        newScene.GetComponent<IAnimationBetweenScene>().AnimationIn(
                            animationTime,
                            () => { });

                        // currentScene is read when the delayed call runs, not when the signal
                        // arrives.
                        this.currentScene.GetComponent<IAnimationBetweenScene>().AnimationOut(
                            animationTime,
                            () => { this.UpdateCurrentContent(newScene); });
                    });
        }
        
        private void UpdateCurrentContent(GameObject newScene)
        {
            // Runs from AnimationOut's completion, so the old scene survives until its slide-out
            // ends.
            Destroy(this.currentScene.gameObject);
            this.currentScene = newScene;
        }
    }
}
