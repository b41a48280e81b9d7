namespace Facebook.Unity
{
    /// <summary>
    /// Represents a type safe delegate for a callback on Init completion.
    /// </summary>
    public delegate void InitDelegate();
}
