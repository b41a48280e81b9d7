namespace Soomla.Profile {

	/// <summary>
	/// Call-back to native code. Holds failure message.
	/// <param name="message">String message from native code.</param>
	/// </summary>
	public delegate void FailureHandler(string message);
}
