namespace Facebook.Unity
{
    /// <summary>
    /// Http methods for graph request.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Http get.
        /// </summary>
        GET,

        /// <summary>
        /// Http post.
        /// </summary>
        POST,

        /// <summary>
        /// Http delete.
        /// </summary>
        DELETE
    }
}
