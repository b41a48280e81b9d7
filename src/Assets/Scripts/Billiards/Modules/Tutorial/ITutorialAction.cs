/*
 * Perform runs the action, and the Failed or Finished callbacks receive the action itself.
 */
using System;

namespace Assets.Scripts.Billiards.Modules.Tutorial {

	public interface ITutorialAction
	{
		Action<ITutorialAction> Failed { get; set; }
		Action<ITutorialAction> Finished { get; set; }
		void Perform ();
	}

}
