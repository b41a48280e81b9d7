/*
 * App link result data with four read-only values on top of IResult: three strings and an Extras
 * map from string keys to untyped objects.
 */
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Interface for app link results.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL.</value>
        string Url
        {
            // All four members are get-only, so this interface gives read access to a result but
            // no way to edit it.
            get;
        }

        /// <summary>
        /// Gets the target URL.
        /// </summary>
        /// <value>The target url.</value>
        string TargetUrl
        {
            get;
        }

        /// <summary>
        /// Gets the ref.
        /// </summary>
        /// <value>The ref.</value>
        string Ref
        {
            get;
        }

        /// <summary>
        /// Gets the extras.
        /// </summary>
        /// <value>The extras.</value>
        IDictionary<string, object> Extras
        {
            // The values are typed object, so each one needs a cast or a type check when read.
            get;
        }
    }
}
