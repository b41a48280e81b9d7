/*
 * Base of every SDK result type here, giving error text, a parsed dictionary, the raw string and a
 * cancel flag.
 */
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Interface for results sent by the Unity SDK.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error if there is one.
        /// </summary>
        /// <value>The error.</value>
        string Error
        {
            // Every other result interface in this namespace inherits these four members, so
            // adding one here widens all of their contracts.
            get;
        }

        /// <summary>
        /// Gets the result as a JSON object.
        /// </summary>
        /// <value>The result as JSON.</value>
        IDictionary<string, object> ResultDictionary
        {
            // The values are typed object, so nested data needs casts when read.
            get;
        }

        /// <summary>
        /// Gets the raw result string.
        /// </summary>
        /// <value>The raw result.</value>
        string RawResult
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IResult"/> was cancelled.
        /// </summary>
        /// <value><c>true</c> if the operation was cancelled; otherwise, <see langword="false"/>.</value>
        bool Cancelled
        {
            // This flag is separate from Error, so a caller must check both to tell a cancel apart
            // from a failure.
            get;
        }
    }
}
