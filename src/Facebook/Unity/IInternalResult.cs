/*
 * Internal result type that adds a CallbackId string, visible only inside the SDK assembly.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// Interface for results sent by the internal facebook sdk.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback id.
        /// </summary>
        /// <value>The callback id.</value>
        string CallbackId
        {
            get;
        }
    }
}
