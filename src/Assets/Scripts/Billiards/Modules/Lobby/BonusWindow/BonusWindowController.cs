/*
 * Bonus reward window. Setters fill the title, description and award amount and choose a gold or
 * regular currency display. Claiming plays a celebration, closes the top window and fires the
 * collect signal if one is assigned. The celebration sends one animation request per stream
 * through StartCounterBonusAnimationSignal, each starting near animationStartingParent's screen
 * position, and shrinks away a cloned rosette. Neither signal property has an Inject attribute, so
 * each stays null unless assigned from outside, and a null signal is skipped.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.BonusWindow
{
	public class BonusWindowController : WindowController
	{

		[SerializeField]
		private GameObject animationStartingParent;
		[SerializeField]
		private GameObject rosette;
		[SerializeField]
		private GameObject rosetteCanvas;
		[SerializeField]
		private Text title;
		[SerializeField]
		private Text description;
		[SerializeField]
		private GetContent award;
		[SerializeField]
		private GetContent bonusImage;

		/// <summary>
		/// Animation tuning values set in the constructor; subclasses can change them because the
		/// fields are protected.
		/// </summary>
		protected float rosetteAnimationTime;
		protected float bonusItemScatterRadius;
		protected int bonusItemStreamsCount;
		protected int bonusItemsInStream;
		protected float minBonusItemAnimationTime;
		protected float maxBonusItemAnimationTimeOffset;

		/// <summary>
		/// When false, PlayAnimation does nothing, but claiming still closes the window and fires
		/// the collect signal.
		/// </summary>
		private bool canPlayBonusAnimation = true;

		[Inject]
		public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

		public Signal<BonusAnimationSignalVO> StartCounterBonusAnimationSignal { get; set; }

		public Signal CollectBonusSignal { get; set; }

		public bool CanPlayBonusAnimation
		{
			get { return canPlayBonusAnimation; }
			set { canPlayBonusAnimation = value; }
		}

		public BonusWindowController()
		{
			rosetteAnimationTime = 0.7f;
			bonusItemScatterRadius = 100f;
			bonusItemStreamsCount = 5;
			bonusItemsInStream = 1;
			minBonusItemAnimationTime = 0.65f;
			maxBonusItemAnimationTimeOffset = 0.5f;
		}

		public void SetTitleIds(string value) 
		{
			// Hides the text object only when the ID is exactly empty; a null ID is not equal to
			// string.Empty, so the text stays shown. In both cases the ID is still written to the
			// setter.
			CheckStringEmpty (value, title);
			var setter = title.gameObject.GetComponent<VocabularyTextSetter>();
			setter.IDS = value;
		}

		public void SetDescriptionIds(string value) 
		{
			CheckStringEmpty (value, description);
			var setter = description.gameObject.GetComponent<VocabularyTextSetter>();
			setter.IDS = value;
		}

		public void SetAwardValue(string value)
		{
			var content = award.GetComponent<GetContent> ().Content;
			CurrencyValueController currencyValue = content.GetComponent<CurrencyValueController>();
			currencyValue.Value = value;
		}

		public void SetUseGoldCurrency(bool value)
		{
			var content = award.GetComponent<GetContent> ().Content;
			CurrencyValueController currencyValue = content.GetComponent<CurrencyValueController>();
			currencyValue.UseGold = value;

			var imageContent = bonusImage.GetComponent<GetContent> ().Content;
			CurrencyController currencyImage = imageContent.GetComponent<CurrencyController> ();
			currencyImage.UseGold = value;
		}

		private void CheckStringEmpty(string text, Text textObject)
		{
			textObject.gameObject.SetActive(text != string.Empty);
		}

		public virtual void OnClaimButtonClicked()
        {
			// Order on claim: start the animation, close the top window, then dispatch the collect
			// signal.
			PlayAnimation();
			CloseTopWindowSignal.Dispatch();
            if (CollectBonusSignal != null)
            {
                CollectBonusSignal.Dispatch();
            }
        }

	    protected void PlayAnimation()
		{
			if (!CanPlayBonusAnimation)
			{
				return;
			}

			for (int i = 0; i < bonusItemStreamsCount; i++)
			{
				CreateGamechipAnimation();
			}
			CreateBackgroundRosette();
	    }

		private void CreateGamechipAnimation()
		{
			// Converts the start object's world position to screen space with the world camera of
			// the first Canvas found among the children, so each request carries screen
			// coordinates.
			Vector3 clickedPosition = GetComponentInChildren<Canvas>().worldCamera.WorldToScreenPoint(animationStartingParent.transform.position);

			Vector2 startPosition = clickedPosition;
			// Each stream starts at a random point within bonusItemScatterRadius (100) of that
			// point. It lasts minBonusItemAnimationTime plus a random part of
			// maxBonusItemAnimationTimeOffset, which is 0.65 to 1.15 seconds with the defaults.
			Vector2 startPositionOffset = Random.insideUnitCircle*bonusItemScatterRadius;
			float offsetTime = Random.value*maxBonusItemAnimationTimeOffset;
			var signalVO = new BonusAnimationSignalVO(startPosition + startPositionOffset, bonusItemsInStream, minBonusItemAnimationTime + offsetTime, true);
			if (StartCounterBonusAnimationSignal != null)
			{
				StartCounterBonusAnimationSignal.Dispatch(signalVO);
			}
		}

		private void CreateBackgroundRosette()
		{
			// A fresh rosette and canvas are cloned on every claim. The rosette scales to zero
			// over rosetteAnimationTime (0.7 s), and then the canvas clone, along with the rosette
			// parented to it, is destroyed.
			GameObject rosetteClone = Instantiate(rosette);
		    GameObject rosetteCanvasClone = Instantiate(rosetteCanvas);

			rosetteClone.transform.SetParent(rosetteCanvasClone.transform, false);
		    Tweener rosetteAnimation = rosetteClone.transform.DOScale(0.0f, rosetteAnimationTime);
		    rosetteAnimation.OnComplete(() => Destroy(rosetteCanvasClone));
	    }
	}
}
