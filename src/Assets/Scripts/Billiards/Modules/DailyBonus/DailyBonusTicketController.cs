/*
 * Shows one pooled ticket for a single day of the daily bonus week. Setup stores the zero-based
 * day index, and it must run before StartAfterPool, because the day picks the element factory.
 * StartAfterPool creates a factory for that day's type in DailyBonusModel, injects it, and uses it
 * to fill in the sprites, texts and colours before fading everything in. The ticket listens to
 * HideDailyBonusTicketsSignal only while it is out of the pool, and fades out when that signal
 * fires.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using System.Collections.Generic;
	using Assets.Scripts.Billiards.App.Components;
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using Assets.Scripts.Common.Helpers;
	using DG.Tweening;
	using strange.extensions.injector.api;
	using UnityEngine;
	using UnityEngineInternal;

	public class DailyBonusTicketController : StrangeBehaviour, IPoolableBehaviour
	{
        [SerializeField]
        private SpriteRenderer ticketImage;

        [SerializeField]
        private SpriteRenderer rewardIcon;

        [SerializeField]
        private TextMesh title;

        [SerializeField]
        private TextMesh rewardValue;

        [SerializeField]
        private SpriteRenderer shine;

        [SerializeField]
        private TextureRepository textureRepository;

        private IDailyBonusTicketElementsFactory elementsFactory;

		/// <summary>
		/// Zero-based index into DailyBonusModel.DailyBonusDays. It is also compared with ActiveDay
		/// to choose the past, active or future look.
		/// </summary>
		private int day;

		[Inject]
		public IInjector Injector { get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		[Inject]
		public HideDailyBonusTicketsSignal HideDailyBonusTicketsSignal { get; set; }            

        public SpriteRenderer Shine
		{
			get
			{
				return this.shine;
			}
		}

		/// <summary>
		/// Decides whether the shine gets a sprite.
		/// </summary>
		public bool IsActiveDay 
		{ 
			get 
			{ 
				return this.day == this.DailyBonusModel.ActiveDay; 
			} 
		}

		public void StartAfterPool()
		{
		    // Gives every child MeshRenderer sortingOrder 2 so the text meshes draw at that order.
		    this.SetMeshRenderersOrders();
		    // The factory is created with new, so its [Inject] properties stay empty until the
		    // next line runs. The Setup methods below read DailyBonusModel through the factory, so
		    // Inject must come before them.
		    this.elementsFactory = this.GetElementsFactory(this.day);
			this.Injector.Inject(this.elementsFactory);			
		    this.SetupTicketImage();
		    this.SetupRewardIcon();
		    this.SetupTitle();
		    this.SetupReward();
		    this.SetupShine();
            this.ShowElements();

            // The listener is added on each pool cycle and removed in OnReturnToPool, so a reused
            // ticket is subscribed once at a time.
            this.HideDailyBonusTicketsSignal.AddListener(this.HideElements);
		}

		public void OnReturnToPool()
		{
			this.HideDailyBonusTicketsSignal.RemoveListener(this.HideElements);
		}

		protected override void Start()
		{
			base.Start();

			// Every element starts fully transparent, so nothing shows until ShowElements fades it
			// in.
			this.ticketImage.color = new Color(1, 1, 1, 0);
			this.rewardIcon.color = new Color(1, 1, 1, 0);
			this.shine.color = new Color(1, 1, 1, 0);
			this.title.color = new Color(1, 1, 1, 0);
			this.rewardValue.color = new Color(1, 1, 1, 0);
		}

		public void Setup(int day)
		{
			this.day = day;
		}

		private void SetupTicketImage()
		{
			this.ticketImage.sprite = this.elementsFactory.GetTicketImage();
		}

		private void SetupRewardIcon()
		{
			this.rewardIcon.sprite = this.elementsFactory.GetRewardIcon();
		}

		private void SetupTitle()
		{			
			// The title is localised through VocabularyTextSetter with the one-based day as its
			// parameter; for example, day 0 passes "1".
			this.title.gameObject.GetComponent<VocabularyTextSetter>().Parameters = 
				new List<string> { (this.day + 1).ToString() };
			this.title.color = this.elementsFactory.GetTitleFontColor();
		}

		private void SetupReward()
		{
			this.rewardValue.text = this.elementsFactory.GetRewardValue();
			this.rewardValue.color = this.elementsFactory.GetRewardFontColor();
		}

		private void SetupShine()
		{
			if (this.IsActiveDay)
			{
				this.shine.sprite = this.elementsFactory.GetShineImage();
			}
			else
			{
				// A null sprite leaves the shine blank on inactive days, even after ShowElements
				// fades its alpha to 1.
				this.shine.sprite = null;
			}
		}

		private IDailyBonusTicketElementsFactory GetElementsFactory(int day)
		{
			// day must be a valid index into DailyBonusDays.
			var type = this.DailyBonusModel.DailyBonusDays[day].Type;

			switch (type)
			{
				case DailyBonusDayType.SPECIAL: return new SpecialTicketElementsFactory(this.textureRepository, day);
				case DailyBonusDayType.MEGA: return new MegaTicketElementsFactory(this.textureRepository, day);
				// Any type other than SPECIAL or MEGA, including NORMAL, falls through to the
				// normal factory.
				default: return new NormalTicketElementsFactory(this.textureRepository, day);
			}
		}

		private void SetMeshRenderersOrders()
		{
			var renderers = this.GetComponentsInChildren<MeshRenderer>();

			foreach (var renderer in renderers)
			{
				renderer.sortingOrder = 2;
			}
		}

		public void ShowElements()
		{
			// Each element is reset to alpha 0 and then faded to 1 over 0.3 s after a 0.4 s delay,
			// so it is fully visible 0.7 s after the call. SetTarget(this) tags the tweens with
			// this controller so they can be found and killed by target.
			var delay = 0.4f;
			var duration = 0.3f;

			this.ticketImage.color = new Color(1, 1, 1, 0);
			this.ticketImage.DOFade(1, duration).SetDelay(delay).SetTarget(this);
			this.rewardIcon.color = new Color(1, 1, 1, 0);
			this.rewardIcon.DOFade(1, duration).SetDelay(delay).SetTarget(this);
			this.shine.color = new Color(1, 1, 1, 0);
			this.shine.DOFade(1, duration).SetDelay(delay).SetTarget(this);
			this.title.color = new Color(1, 1, 1, 0);
			DOTween.ToAlpha(() => this.title.color, x => this.title.color = x, 1, duration).SetDelay(delay).SetTarget(this);
			this.rewardValue.color = new Color(1, 1, 1, 0);
			DOTween.ToAlpha(() => this.rewardValue.color, x => this.rewardValue.color = x, 1, duration).SetDelay(delay).SetTarget(this);
		}

		private void HideElements()
		{
			// Fades every element to alpha 0 over 0.3 s with no delay, starting from whatever
			// alpha it has now.
			var duration = 0.3f;

			this.ticketImage.DOFade(0, duration).SetTarget(this);
			this.rewardIcon.DOFade(0, duration).SetTarget(this);
			this.shine.DOFade(0, duration).SetTarget(this);
			DOTween.ToAlpha(() => this.title.color, x => this.title.color = x, 0, duration);
			DOTween.ToAlpha(() => this.rewardValue.color, x => this.rewardValue.color = x, 0, duration);
        }
    }
}
