/*
 * Single hook that sets up a ball GameObject using its BallModel.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;

using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner {

	public interface IPrepareBall {

		void PrepareBall (GameObject ballObject, BallModel ball_model);
	}
}
