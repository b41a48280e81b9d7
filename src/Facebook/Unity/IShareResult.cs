/*
 * Share result that adds one read-only PostId string to the IResult members.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// Result for a Share API call.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the user identifier of the user who posted the share.
        /// </summary>
        /// <value>The user identifier of the share.</value>
        string PostId
        {
            get;
        }
    }
}
