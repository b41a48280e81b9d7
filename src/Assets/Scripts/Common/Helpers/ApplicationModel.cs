/*
 * Holds app-wide settings: the language is read from the device locale when the object is built,
 * and the run count starts at zero.
 */
namespace Assets.Scripts.Common.Helpers
{
    public class ApplicationModel
    {
        #region Fields

        public string Language;
        public string GameID;
        public int DeviceRuns;
        public bool AppIsTerminate;

        #endregion Fields

        public ApplicationModel()
        {
            Language = Globalization.GetLocale();
            GameID = "YOUR_GAME_ID";
            DeviceRuns = 0;
        }
    }
}
