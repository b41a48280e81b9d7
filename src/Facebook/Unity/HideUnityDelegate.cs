namespace Facebook.Unity
{
    /// <summary>
    /// Represents a type safe way to deal with Unity Hide callbacks.
    /// </summary>
    /// <param name="isUnityShown">The value passed by Unity on show, indicating whether the game is in focus.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
