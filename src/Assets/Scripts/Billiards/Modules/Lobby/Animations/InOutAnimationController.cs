/*
 * Shows or hides an InOutAnimation depending on whether the app state machine's current state is
 * in the serialized list of shown states. Start subscribes to state changes and also checks the
 * current state once, so the object is right before any transition happens. Each later state
 * change runs the same check again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
	public class InOutAnimationController : StrangeBehaviour
	{
		[SerializeField]
		private InOutAnimation inoutAnimation;
		
		[SerializeField]
		private List<AppStates> shownStates;

		[Inject]
		public AppStateModel AppStateModel { get; set; }

		protected override void Start()
		{
			base.Start();

			AppStateModel.FSM.StateChanged += OnAppStateChanged;

			CheckAnimation();
		}

		protected override void OnDestroy()
		{
			// The handler is removed only when registeredWithContext is set, because the Start
			// subscription relies on the injected AppStateModel.
			if (registeredWithContext)
			{
				AppStateModel.FSM.StateChanged -= OnAppStateChanged;
			}

			base.OnDestroy();
		}

		private void OnAppStateChanged(object sender, FSMStateChangedArgs<AppStates, AppTransitions> e)
		{
			CheckAnimation();
		}

		private void CheckAnimation()
		{
			if (AppInDesiredState())
			{
				inoutAnimation.AfterAnimationIn();
			}
			else
			{
				inoutAnimation.ActionAfterOutAnim(() => { });
				inoutAnimation.AfterAnimationOut();
			}
		}

		private bool AppInDesiredState()
		{
			return shownStates.Contains(AppStateModel.FSM.CurrentState);
		}
	}
}
