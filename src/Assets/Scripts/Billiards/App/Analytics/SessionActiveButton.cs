/*
 * Attaches to a Unity Button and, on click, records its configured ButtonID in the shared
 * SessionActiveButtonModel, which sends the Ongoing training analytics event.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Model;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Analytics
{
    public class SessionActiveButton : StrangeBehaviour
    {
        [SerializeField]
        private ButtonID ButtonID;
        [Inject]
        public SessionActiveButtonModel SessionActiveButtonModel { get; set; }

        Button button;

        protected override void Start()
        {
            base.Start();

            button = GetComponent<Button>();
            button.onClick.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Unity's bool check is false for a destroyed Button, so the listener is removed only
            // while the component still exists.
            if (button)
            {
                button.onClick.RemoveListener(OnClick);
            }
        }

        private void OnClick()
        {
            // Clicks are ignored while an earlier ID is still stored, that is, within five seconds
            // of the last recorded click.
            if (SessionActiveButtonModel.ClickedButton == string.Empty)
            {
                SessionActiveButtonModel.ClickedButton = ButtonID.ToString().ToLower();
            }
        }
    }
}
