/*
 * Fills one card in the achievement notification list. SetupItem stores a fallback sprite, sets
 * title and description text keys built from the id and level, and requests the image from the
 * asset manager. When the image arrives, the spinner image fades out and is deactivated, while the
 * card image fades in with the loaded sprite, or the fallback if none came.
 */
using System;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Table.AchievementNotification
{
	public class AchievementNotifItemController : StrangeBehaviour
	{
		[Inject]
		public BilliardsAssetManager AssetManager { get; set; }

		[SerializeField]
		private VocabularyTextSetter achievementName;
		[SerializeField]
		private VocabularyTextSetter achievementDesc;
		[SerializeField]
		private Image achievementImage;
		[SerializeField]
		private GameObject rotator;

		private Sprite backupSprite;

		protected override void OnDestroy()
		{
			achievementImage.DOKill();
			// The spinner fade is tagged with SetTarget(this), so this call also stops it if the
			// card is destroyed mid-fade.
			this.DOKill();

			base.OnDestroy();
		}

		internal void SetupItem(int id, int level, Sprite backupSprite)
		{
			this.backupSprite = backupSprite;

			// For id 3 and level 1 the keys are IDS_ACHIEVEMENT_3_1_TITLE and
			// IDS_ACHIEVEMENT_3_1_COLLECTED, and the image id is "3_1".
			String achievementNameId = String.Format("IDS_ACHIEVEMENT_{0}_{1}_TITLE", id, level);
			String achievementDescId = String.Format("IDS_ACHIEVEMENT_{0}_{1}_COLLECTED", id, level);

			achievementName.Set(achievementNameId);
			achievementDesc.Set(achievementDescId);

			string achievementImageId = id + "_" + level;
			AssetManager.GetAchievementImageForId(achievementImageId, SetAchievementSprite);
		}



		private void SetAchievementSprite(Sprite sprite)
		{
			rotator.GetComponent<Image>()
			       .DOFade(0f, 0.3f)
			       .OnComplete(() =>
			                   {
			                   	rotator.SetActive(false);
			                   })
			       .SetTarget(this);

			if (sprite != null)
			{
				achievementImage.sprite = sprite;
			}
			else
			{
				achievementImage.sprite = backupSprite;
			}

			achievementImage.DOFade(1f, 0.3f);
		}

	}
}
