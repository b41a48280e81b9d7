/*
 * Internal mobile callback handler that adds completion hooks for app invite, deferred app link
 * fetch and token refresh, each receiving a string message.
 */
namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Interface to handle all incoming call backs for the mobile specific Facebook calls.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        void OnAppInviteComplete(string message);

        void OnFetchDeferredAppLinkComplete(string message);

        void OnRefreshCurrentAccessTokenComplete(string message);
    }
}
