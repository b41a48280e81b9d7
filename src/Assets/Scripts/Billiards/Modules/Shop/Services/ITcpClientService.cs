/*
 * Declares a TCP session as string exchanges between Connect and CloseConnection, with GetResponse
 * optionally taking a bufferSize.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.Services {

	public interface ITcpClientService {

		void Connect(string host, int port);

		string GetResponse ();

		string GetResponse (uint bufferSize);

		string SendMessage (string message);

		void CloseConnection ();

	}

}
