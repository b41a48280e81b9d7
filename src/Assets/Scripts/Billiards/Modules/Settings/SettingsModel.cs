/*
 * Holds notifiable settings: sound starts enabled and auto-reconnect starts disabled.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Settings
{
    public class SettingsModel
    {
        public NotifiableValue<bool> SoundEnabled = new NotifiableValue<bool>(true);
        public NotifiableValue<bool> AutoReconnectEnabled = new NotifiableValue<bool>(false);
    }
}
