/*
 * StrangeIoC signal carrying a state-change argument typed by the app's AppStates and
 * AppTransitions enums.
 */
using Assets.Scripts.Common.Helpers;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class ChangeStateSignal : Signal<FSMStateChangedArgs<Assets.Scripts.Billiards.App.Models.AppStates, Assets.Scripts.Billiards.App.Models.AppTransitions>> {}
}
