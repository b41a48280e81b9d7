/*
 * Login response type that adds an AccessToken to the base IResult members.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// Login result interface. Result type that represents a response when a login request is performed.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets the access token which was returned by the API for login call.
        /// </summary>
        /// <value>The access token from API result.</value>
        AccessToken AccessToken
        {
            // IAccessTokenRefreshResult repeats this property without a shared interface, so code
            // typed to take one result type cannot take the other.
            get;
        }
    }
}
