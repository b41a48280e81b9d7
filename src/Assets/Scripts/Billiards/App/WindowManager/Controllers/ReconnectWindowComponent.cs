using Assets.Scripts.Billiards.App.Logic.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers {
	/// <summary>
	/// Used to determine when to close reconnect window
	/// </summary>
	public class ReconnectWindowComponent : StrangeBehaviour {
		public ReconnectWindowComponent()
			: base() {
		}

		[Inject]
		public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

		[Inject]
		public LogicConnectionStatusModel LogicConnectionStatusModel { get; set; }

		[Inject]
		public WindowManagerModel WindowModel { get; set; }

		/// <summary>
		/// Closes window when we finish reconnecting
		/// </summary>
		public void Update() {
			if (!LogicConnectionStatusModel.IsReconnecting && WindowModel.CurrentActiveWindow() == Window.MODAL) {
				CloseTopWindowSignal.Dispatch();

				//remove yourself
				Destroy(this);
			}
		}
	}
}
