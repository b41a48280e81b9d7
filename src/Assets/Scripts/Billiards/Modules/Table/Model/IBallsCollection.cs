/*
 * Exposes the current ball controllers together with add and remove events, so listeners can track
 * changes without polling the collection.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Billiards.Modules.Table.Balls;

namespace Assets.Scripts.Billiards.Modules.Table.Model {

	public interface IBallsCollection {

		event Action<BallController> BallAdded;
		event Action<BallController> BallRemoved;

		IEnumerable<BallController> Balls { get; }
	}
}
