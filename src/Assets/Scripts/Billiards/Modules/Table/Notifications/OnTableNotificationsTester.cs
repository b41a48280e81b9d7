/*
 * Inspector-driven helper that fires table notification signals by hand. DispatchCurrentEvent
 * sends the type, side and ball-in-hand flag set in the inspector, and the other methods fire the
 * pick-colour, pushout and after-pushout signals with no data.
 */
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class OnTableNotificationsTester : StrangeBehaviour
	{
		[Inject]
		public NotificationSignal NotificationSignal { get; set; }

		[Inject]
		public BlackBallPickColorSignal BlackBallPickColor { get; set; }

		[Inject]
		public PushoutSignal PushoutSignal { get; set; }

		[Inject]
		public AfterPushoutSignal AfterPushoutSignal { get; set; }

		public NotificationTypes type;
		/// <summary>
		/// Passed on as the side argument; -1 makes the controller choose the text by whose turn it
		/// is.
		/// </summary>
		public int side;
		public bool ballInHand;

		public void DispatchCurrentEvent()
		{
			NotificationSignal.Dispatch(type, side, ballInHand);
		}

		public void DispatchPickColor()
		{
			BlackBallPickColor.Dispatch();
		}
		
		public void DispatchPushoutSignal() 
		{
			PushoutSignal.Dispatch();
		}
		
		public void DispatchAfterPushoutSignal() 
		{
			AfterPushoutSignal.Dispatch();
		}
	}
}
