namespace Assets.Scripts.Common.Helpers
{
    public static class AndroidHelpers
    {
        public static bool CheckAppIsInstalled(string packageName)
        {
            // Installed apps are listed by an Android device's package manager, reached through Unity's Java bridge, which this build has not.
            return false;
        }
    }
}
