/*
 * Move modes None, Wait and After, and table states Move through Drag, each counting from zero.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model {

	public enum MoveModes {
		None,
		Wait,
		After
	}

	public enum TableStates {
		Move,
		CueAnimation,
		Simulation,
		Drag
	}
}
