/*
 * Names two error kinds, a lost server connection and a generic failure, valued zero and one.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.ErrorWindow {

	public enum ErrorTypes {

		LOST_SERVER_CONNECTION,
		SOMETHING_WENT_WRONG}

}
