/*
 * Back button that turns presses into BackButtonPressedSignal and, through IButtonActive, exposes
 * its interactable state as a notifiable value that others can watch. One injected signal sets
 * that state and another shakes the button to draw attention. Listeners are added in Start and
 * removed in OnDestroy, which also kills DOTween tweens whose target is this component.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Signals;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
    public class BackButtonController : StrangeBehaviour, IButtonActive
    {
        [SerializeField]
        private UnityEngine.UI.Button button;

	    /// <summary>
	    /// Starts as true and is changed only by SetBackButtonStateSignal.
	    /// </summary>
	    private NotifiableValue<bool> isActive = new NotifiableValue<bool>(true);

		[Inject]
	    public BackButtonPressedSignal BackButtonPressed { get; set; }
		[Inject]
		public SetBackButtonStateSignal SetBackButtonState { get; set; }
		[Inject]
		public IndicateBackButtonSignal IndicateBackButtonSignal { get; set; }

		protected override void Start()
		{
			base.Start();

			SetBackButtonState.AddListener(OnSetButtonState);
			IndicateBackButtonSignal.AddListener(OnIndicateBackButton);
		}

	    protected override void OnDestroy()
	    {
		    base.OnDestroy();

			SetBackButtonState.RemoveListener(OnSetButtonState);
		    IndicateBackButtonSignal.RemoveListener(OnIndicateBackButton);

		    DOTween.Kill(this, false);
	    }

	    private void OnIndicateBackButton()
		{
			// Shakes for 2 seconds with a strength of 10 on x and y and a vibrato of 15.
			transform.DOShakePosition(2f, new Vector2(10f, 10), 15);
		}

		private void OnSetButtonState(ButtonStateVO stateVO)
		{
			isActive.Value = stateVO.interactable;
		}

		public virtual void onBackPressed()
        {
            BackButtonPressed.Dispatch();
        }

	    public NotifiableValue<bool> IsActive
	    {
		    get { return isActive; }
	    }
    }
}
