/*
 * Tutorial step with Start, Stop, Reset and a Finished callback that receives the step itself.
 */
using System;

namespace Assets.Scripts.Billiards.Modules.Tutorial {

	public interface ITutorialStep
	{
		Action<ITutorialStep> Finished { get; set; }
		void Start ();
		void Stop ();
		void Reset ();
	}

}
