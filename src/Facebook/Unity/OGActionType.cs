namespace Facebook.Unity
{
    /// <summary>
    /// Enum for providing Open Graph action types.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// Send action.
        /// </summary>
        SEND,

        /// <summary>
        /// Ask for action.
        /// </summary>
        ASKFOR,

        /// <summary>
        /// Turn action.
        /// </summary>
        TURN
    }
}
