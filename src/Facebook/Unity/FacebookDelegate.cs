namespace Facebook.Unity
{
    /// <summary>
    /// Represents a type safe way to deal with Facebook Delegate callbacks.
    /// </summary>
    /// <typeparam name="T">IResult subtype.</typeparam>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
