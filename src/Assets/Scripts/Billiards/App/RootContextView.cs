/*
 * Bootstraps the app from this view's GameObject. Awake sets a 60 fps target, keeps the app
 * running in the background, reserves DOTween capacity and creates the root context. Start
 * initializes the Soomla profile and then AppsFlyer through the injected service. Pause and resume
 * events become out-of-focus and in-focus signals, and quitting flags the application model as
 * terminating.
 */
namespace Assets.Scripts.Billiards.App
{
    using Assets.Scripts.Billiards.App.Helpers;
    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.App.Signals;
    using Assets.Scripts.Common.Helpers;

    using DG.Tweening;

    using Soomla.Profile;

    using UnityEngine;

    using strange.extensions.context.impl;

    public class RootContextView : ContextView
    {
        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public AppsFlyerService AppsFlyerService { get; set; }

        [Inject]
        public ApplicationModel ApplicationModel { get; set; }

        [Inject]
        public AppInFocusSignal AppInFocusSignal { get; set; }

        [Inject]
        public AppOutOfFocusSignal AppOutOfFocusSignal { get; set; }

        private void Awake()
        {
            Application.targetFrameRate = 60;
            Application.runInBackground = true;
            // Reserves room for 2000 tweeners and 100 sequences up front, so the pools do not have
            // to grow while animations run.
            DOTween.SetTweensCapacity(2000, 100);
            this.context = new RootContext(this);
        }

        private void Start()
        {
            SoomlaProfile.Initialize();
            this.InitializeAppsFlyer();
        }

        private void InitializeAppsFlyer()
        {
            this.AppsFlyerService.InitializeAppsFlyer();
        }

        /// <summary>
        /// Unity passes true when the app is paused and false when it resumes, so each transition
        /// sends exactly one of the two signals.
        /// </summary>
        private void OnApplicationPause(bool paused)
        {
            if (paused)
                this.AppOutOfFocusSignal.Dispatch();
            else
                this.AppInFocusSignal.Dispatch();
        }

        private void OnApplicationQuit()
        {
            this.ApplicationModel.AppIsTerminate = true;
        }
    }
}
