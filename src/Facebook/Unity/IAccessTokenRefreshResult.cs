/*
 * Result type for a token refresh that adds only an AccessToken to the base IResult error, raw
 * data and cancel members.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// Access Token refresh result interface. Result type that represents a response when
    /// a new access token was requested.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the access token which was returned by the API for login call.
        /// </summary>
        /// <value>The access token from API result.</value>
        AccessToken AccessToken
        {
            // ILoginResult declares this same property separately, so the two types share no
            // common token interface.
            get;
        }
    }
}
