/*
 * On Start, hides its own object when more than one achievement is pending for the current game.
 * When no current game is set, no count is taken and the object stays active.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Table.AchievementNotification
{
	public class ShineVisibilityController : StrangeBehaviour
	{
		[Inject]
		public PendingAchievementsModel PendingAchievementsModel { get; set; }

		[Inject]
		public AppStateModel AppStateModel { get; set; }

		protected override void Start()
		{
			base.Start();

			if (AppStateModel.CurrentGame.HasValue)
			{
				int pendingAchievementsNumber = PendingAchievementsModel.GetPendingAchievements(
					AppStateModel.CurrentGame.Value, false).Count;

				if (pendingAchievementsNumber > 1)
				{
					gameObject.SetActive(false);
				}
			}
		}
	}
}
