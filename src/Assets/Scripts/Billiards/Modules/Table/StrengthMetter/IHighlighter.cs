/*
 * Internal contract to highlight and dehighlight, with dehighlight optionally taking a float
 * duration.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.StrengthMetter {

	internal interface IHighlighter 
	{
		void highlight();

		void dehighlight();

		void dehighlight(float duration);
	}

}
