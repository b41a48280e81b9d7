/*
 * Loads the feedback window prefab from Resources and instantiates it through GameObjectHelper
 * with the injector. It then hands the instance to the window system through ShowWindowSignal, as
 * FEEDBACK_WINDOW content. If the prefab path is wrong, the load yields null before instantiation.
 */
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.FeedbackWindow
{
    public class OpenFeedbackWindowCommand : Command
    {

        [Inject]
        public IInjector Injector { get; set; }

        [Inject]
        public ShowWindowSignal ShowWindowSignal { get; set; }

        public override void Execute()
        {
            var prefab = Resources.Load<GameObject>("Prefabs/FeedbackWindow/FeedbackWindow");
            var window = GameObjectHelper.InstantiateWithSubPrefabs(prefab, Injector);

            ShowWindowSignal.Dispatch(new WindowContentVO(window, true, Window.FEEDBACK_WINDOW, true));
        }
    }
}
