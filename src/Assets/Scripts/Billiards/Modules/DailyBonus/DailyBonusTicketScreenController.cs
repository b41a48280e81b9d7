/*
 * Window that shows the progressive bonus title and subtitle for the active week. Both
 * localisation keys are built from a fixed prefix plus the one-based week. When the window is
 * destroyed, it clears the model's WindowAlreadyShown flag.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using Assets.Scripts.Billiards.App;
	using Assets.Scripts.Billiards.App.Analytics.Helper;
	using Assets.Scripts.Billiards.App.Components;
	using Assets.Scripts.Billiards.App.WindowManager.Controllers;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using UnityEngine.UI;

	public class DailyBonusTicketScreenController : WindowController
	{
		[UnityEngine.SerializeField]
		private Text title;

		[UnityEngine.SerializeField]
		private Text description;

		/// <summary>
		/// For example, ActiveWeek 0 gives the key IDS_PROGRESSIVE_BONUS_TITLE_WEEK_1.
		/// </summary>
		private const string PROGRESSIVE_BONUS_TITLE_PREFIX = "IDS_PROGRESSIVE_BONUS_TITLE_WEEK_";
		private const string PROGRESSIVE_BONUS_SUBTITLE_PREFIX = "IDS_PROGRESSIVE_BONUS_SUBTITLE_WEEK_";

		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		protected override void Start()
		{
			base.Start();

			this.SetupTitle();
			this.SetupDescription();
		}

		protected override void OnDestroy()
		{
			// Clearing the flag on destroy lets DailyBonusModel report the window as not shown
			// again once this instance is gone.
			this.DailyBonusModel.WindowAlreadyShown = false;
			base.OnDestroy();
		}

		private void SetupTitle() 
		{
			var setter = this.title.gameObject.GetComponent<VocabularyTextSetter>();
			// The upper-case formatter is assigned before IDS, so it is already in place when the
			// title key is set.
			setter.TextFormater = new App.TextFormaters.ToUpperFormater();
			setter.IDS = PROGRESSIVE_BONUS_TITLE_PREFIX + (this.DailyBonusModel.ActiveWeek + 1).ToString();
		}

		private void SetupDescription()
		{
			var setter = this.description.gameObject.GetComponent<VocabularyTextSetter>();
			setter.IDS = PROGRESSIVE_BONUS_SUBTITLE_PREFIX + (this.DailyBonusModel.ActiveWeek + 1).ToString();
		}
	}
}
