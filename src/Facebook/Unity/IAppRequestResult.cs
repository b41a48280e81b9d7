/*
 * Request result that adds a request id and its recipients to the base IResult members.
 */
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Interface for App Request Results.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request ID.
        /// </summary>
        /// <value>The request ID of the application request.</value>
        string RequestID
        {
            get;
        }

        /// <summary>
        /// Gets the recipients of the application request.
        /// </summary>
        /// <value>The recipients of the application request.</value>
        IEnumerable<string> To
        {
            // Exposed as IEnumerable, so it can be enumerated but not indexed, and counting it
            // needs a full pass or LINQ.
            get;
        }
    }
}
