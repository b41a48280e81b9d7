/*
 * Graph call result that adds a picture Texture2D and a list form of array responses to IResult.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Result for a graph api call.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the texture for picture results.
        /// </summary>
        /// <value>The texture for picture results.</value>
        Texture2D Texture
        {
            get;
        }

        /// <summary>
        /// Gets the list results for graph calls that return an array.
        /// </summary>
        /// <value>The list results.</value>
        IList<object> ResultList
        {
            // The items are untyped objects, so readers cast each element, and the IList allows
            // indexed access.
            get;
        }
    }
}
