/*
 * Declares a paired Open and Close contract, both taking no arguments and returning nothing.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.StateAnimation {

	public interface IStateAnimation {

		void Open ();

		void Close ();
	}


}
