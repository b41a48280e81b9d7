/*
 * Each time the object is enabled, it schedules the removal of the game-mode-select state from the
 * AppStateAnimationController on the same object.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Components;

namespace Assets.Scripts.Billiards.Modules.Table.AchievementNotification
{
	public class TopBarBehaviourSetter : MonoBehaviour
	{
		#region MonoBehaviour

		private void Awake()
		{
		}

		private void OnEnable()
		{
			// The zero-delay call ignores time scale and moves the removal out of OnEnable itself
			// into a later tween update.
			DOVirtual.DelayedCall(0f, () =>
			                       {
			                       	RemoveAppState(AppStates.GAME_MODE_SELECT);

			                       }, true);
		}

		private void RemoveAppState(AppStates appState)
		{
			var appStateAnimationController = GetComponent<AppStateAnimationController>();
			appStateAnimationController.RemoveAppState(appState);
		}
		#endregion

	}
}
