/*
 * Spawn initializer that deactivates the object it is handed when more than one achievement is
 * pending for the current game. InitializeOrder is stored in a serialized field, so each instance
 * can set its own place in the initialization order.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.AchievementNotification
{
	public class AchievementSnookerImageEnabler : StrangeBehaviour, IInitializer
	{
		[Inject]
		public PendingAchievementsModel PendingAchievementsModel{get;set;}

		[Inject]
		public AppStateModel AppStateModel{get;set;}

		[SerializeField]
		private int initializeOrder;

		#region IInitializer implementation

		public int InitializeOrder
		{
			get { return initializeOrder; }
			set { initializeOrder = value; }
		}

		public void Initialize(GameObject spawnedObject)
		{
			int pendingAchievementsNumber = PendingAchievementsModel.GetPendingAchievements(AppStateModel.CurrentGame.Value, false).Count;

			if (pendingAchievementsNumber > 1)
			{
				// With zero or one pending achievement, the object keeps its current active state.
				spawnedObject.SetActive(false);
			}
		}

		#endregion
	}
}
