/*
 * Internal aim-helper contract that can hide, show, and compute aim from a ghost ball view and a
 * 2D raycast hit.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Cue {

	internal interface IAimAsist {

		void hide ();

		void show ();

		void calculateAimPosition (GhostBallView ghostBallView, RaycastHit2D hit);
	}

}
