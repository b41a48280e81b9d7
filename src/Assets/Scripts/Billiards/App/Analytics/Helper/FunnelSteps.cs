/*
 * Analytics loading funnel steps, from the web loader to the loader's start and end.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum FunnelSteps
    {
        Web_Loader,
        Loader_Start,
        Loader_End
    }
}
