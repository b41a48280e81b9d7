namespace Facebook.Unity
{
    /// <summary>
    /// Enum for providing share dialog modes.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// <para>Automatic share dialog mode.</para>
        /// <para>Prefers Native Dialog first, followed by Web Dialog, and finally Feed Dialog.</para>
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// Native share dialog mode.
        /// </summary>
        NATIVE,

        /// <summary>
        /// Web share dialog mode.
        /// </summary>
        WEB,

        /// <summary>
        /// Feed share dialog mode.
        /// </summary>
        FEED
    }
}
