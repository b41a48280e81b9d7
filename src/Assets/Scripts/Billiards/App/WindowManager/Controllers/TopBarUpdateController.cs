/*
 * Pushes one window's wishes to the shared top bar each time that window becomes active. The
 * window manager finds this component as an IWindowActivate and calls Activate both when the
 * window is shown and when it becomes the top again after the window above it closes. Activate
 * then dispatches five state signals in a fixed order: top bar, avatar, back button, level and
 * shop counters. Each signal carries the matching inspector flag.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public class TopBarUpdateController : StrangeBehaviour, IWindowActivate, IForceInject
    {
        /// <summary>
        /// Inspector flags, one per top bar part; each value, true or false, is sent unchanged to
        /// its signal on every activation.
        /// </summary>
        [SerializeField]
        private bool topBar;
        [SerializeField]
        private bool avatar;
        [SerializeField]
        private bool level;
        [SerializeField]
        private bool backButton;
        [SerializeField]
        private bool shopCounters;

        [Inject]
        public UpdateTopBarStateSignal UpdateTopBarStateSignal { get; set; }

        [Inject]
        public UpdateAvatarStateSignal UpdateAvatarStateSignal { get; set; }

        [Inject]
        public UpdateBackButtonStateSignal UpdateBackButtonStateSignal { get; set; }

        [Inject]
        public UpdateLevelStateSignal UpdateLevelStateSignal { get; set; }

        [Inject]
        public UpdateShopCountersStateSignal UpdateShopCountersStateSignal { get; set; }

        /// <summary>
        /// All five signals fire on every call, including those carrying false, so parts that an
        /// earlier window turned on are switched off for this one.
        /// </summary>
        public void Activate()
        {
            UpdateTopBar();
            UpdateAvatar();
            UpdateBackButton();
            UpdateLevel();
            UpdateShopCounters();
        }

        /// <summary>
        /// Both branches dispatch, so the signal always fires and carries the flag's value, the
        /// same as Dispatch(topBar); the four methods below follow the same pattern.
        /// </summary>
        private void UpdateTopBar()
        {
            if (topBar)
            {
                UpdateTopBarStateSignal.Dispatch(true);
            }
            else
            {
                UpdateTopBarStateSignal.Dispatch(false);
            }
        }

        private void UpdateAvatar()
        {
            if (avatar)
            {
                UpdateAvatarStateSignal.Dispatch(true);
            }
            else
            {
                UpdateAvatarStateSignal.Dispatch(false);
            }
        }

        private void UpdateBackButton()
        {
            if (backButton)
            {
                UpdateBackButtonStateSignal.Dispatch(true);
            }
            else
            {
                UpdateBackButtonStateSignal.Dispatch(false);
            }
        }

        private void UpdateLevel()
        {
            if (level)
            {
                UpdateLevelStateSignal.Dispatch(true);
            }
            else
            {
                UpdateLevelStateSignal.Dispatch(false);
            }
        }

        private void UpdateShopCounters()
        {
            if (shopCounters)
            {
                UpdateShopCountersStateSignal.Dispatch(true);
            }
            else
            {
                UpdateShopCountersStateSignal.Dispatch(false);
            }
        }
    }
}
