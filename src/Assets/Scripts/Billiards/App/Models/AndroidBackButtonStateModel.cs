/*
 * Holds a single flag for the Android back button, which starts out active.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public class AndroidBackButtonStateModel
    {
        private bool isActive = true;

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
    }
}
