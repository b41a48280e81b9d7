namespace Soomla.Profile {
	/// <summary>
	/// Call-Back to native code. Holds single object retrieved from native code.
	/// <param name="result">Of generic type</param>
	/// </summary>
	public delegate void SingleObjectSuccess<T>(T result);
}
