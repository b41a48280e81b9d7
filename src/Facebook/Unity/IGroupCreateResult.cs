/*
 * Group creation result that adds a read-only GroupId string to the IResult error, raw and cancel
 * members.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// Res for a create group api call.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group ID.
        /// </summary>
        /// <value>The The id for a group that was just created.</value>
        string GroupId
        {
            get;
        }
    }
}
