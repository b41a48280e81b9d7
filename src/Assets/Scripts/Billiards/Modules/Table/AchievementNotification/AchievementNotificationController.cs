/*
 * Window that lists the achievements pending for the current game. On Start it wires the OK
 * button, sets the congratulations text, builds one injected card per pending achievement inside
 * the scroll group, and opens the scroll animation. OK dispatches the close-top-window signal and
 * then runs any callback given to CallbackActionOnOK. Destroying the window removes the current
 * game's pending entries from the model.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.Achievements;
using System.Linq;
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.App.Analytics;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Billiards.Modules.Lobby.StateAnimation;
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers.Achievements;
using DG.Tweening;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.Modules.Table.AchievementNotification
{
	public class AchievementNotificationController : WindowController
	{
		[Inject]
		public PendingAchievementsModel PendingAchievementsModel { get; set; }

		[Inject]
		public AppStateModel AppStateModel { get; set; }

		[Inject]
		public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

		[Inject]
		public IInjector Injector { get; set; }

		[Inject]
		public AchievementsConfigModel AchievementConfigModel { get; set; }

		[SerializeField]
		private HorizontalLayoutGroup scrollGroup;
		[SerializeField]
		private GameObject achievementItemPrefab;
		[SerializeField]
		private VocabularyTextSetter congratulationsText;
		[SerializeField]
		private Button okButton;
		[SerializeField]
		private GameObject snookerPlayers;

		[SerializeField]
		private float textRefreshDelay = 0.05f;

		[SerializeField]
		private List<AchievementSprites> achievementSprites = new List<AchievementSprites>();

		private UnityAction onCloseWindowAction;

		protected override void Start()
		{
			base.Start();

			Init();

			var pendingAchievements = PendingAchievementsModel.GetPendingAchievements(AppStateModel.CurrentGame.Value, false);
			congratulationsText.Set("IDS_CONGRATULATIONS");
			ProcessPendingAchievements(pendingAchievements);

	    	var scrollElementsAnimator = GetComponentInChildren<ShowScrollElementsAnimator>();
	    	scrollElementsAnimator.Open();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			// Because clearing happens here rather than in CloseWindow, the pending list is
			// dropped however the window is destroyed.
			PendingAchievementsModel.Remove(AppStateModel.CurrentGame.Value);
		}

		public override void Activate()
		{
			base.Activate();

			gameObject.SetActive(true);
		}

		private void Init()
		{
			okButton.onClick.AddListener(CloseWindow);
		}

		private void CloseWindow()
		{
			CloseTopWindowSignal.Dispatch();

			// With no callback registered, closing just dispatches the signal.
			if (onCloseWindowAction != null)
			{
				onCloseWindowAction.Invoke();
			}
		}

		private void ProcessPendingAchievements(List<AchievementModel> achievementsPending)
		{
			List<GameObject> itemsList = new List<GameObject>(achievementsPending.Count);

			// The snooker players art is shown only for a single achievement, the same count test
			// that AchievementSnookerImageEnabler and ShineVisibilityController apply.
			if (achievementsPending.Count > 1)
			{
				snookerPlayers.SetActive(false);
			}

			foreach (var achievement in achievementsPending)
			{
				var newItem = Instantiate(achievementItemPrefab).GetComponent<AchievementNotifItemController>();
				// Injection has to come before SetupItem, which calls the injected asset manager.
				Injector.Inject(newItem);
				newItem.gameObject.transform.SetParent(scrollGroup.transform, false);
				// The level is lowered by one and clamped at zero, so level 3 uses index 2 and
				// levels 0 and 1 both use index 0. achievementSprites needs an entry at every id
				// and a sprite at every such index, or the lookup throws.
				int achiLevel = achievement.Level - 1;
				achiLevel = Mathf.Max(achiLevel, 0);
				newItem.SetupItem(achievement.Id, achiLevel, achievementSprites[achievement.Id].sprites[achiLevel]);
				itemsList.Add(newItem.gameObject);
			}

			foreach (var item in itemsList)
			{
				var bitmapTexts = item.GetComponentsInChildren<GDBitmapFont>();

				foreach (var text in bitmapTexts)
				{
					// Each bitmap text refresh waits textRefreshDelay and ignores time scale, so
					// it runs after the keys set in SetupItem.
					DOVirtual.DelayedCall(textRefreshDelay, text.AfterUpdateText, true);
				}
			}

			// At twice the delay, after the text refreshes, the scroll view is moved back to its
			// left edge.
			DOVirtual.DelayedCall(textRefreshDelay * 2f, () => scrollGroup.GetComponentInParent<ScrollRect>().horizontalNormalizedPosition = 0f);
		}

		/// <summary>
		/// Only one callback is kept, so a later call replaces an earlier one.
		/// </summary>
		public void CallbackActionOnOK(UnityAction action)
		{
			onCloseWindowAction = action;
		}
	}
}
