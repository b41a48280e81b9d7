/*
 * Pairs an animated lobby object with the login types that deactivate it, stored as serializable
 * data so Unity can save it.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
	[Serializable]
	public struct LoginTypeActiveCondition
	{
		public InOutAnimation AnimatedObject;
		public List<LoginTypes> DeactivateOnLoginTypes;
	}
}
