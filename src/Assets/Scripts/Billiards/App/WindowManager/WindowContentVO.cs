/*
 * Describes one window to show: its GameObject, whether it is full-screen and hides those beneath,
 * its Window type, and a Destroyable flag that defaults to false.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class WindowContentVO
    {
        public GameObject GameObject;
        public bool IsFullScreen;
        public Window Type;
        public bool Destroyable;

        public WindowContentVO(GameObject GameObject, bool IsFullScreen, Window Type, bool Destroyable = false)
        {
            this.GameObject = GameObject;
            this.IsFullScreen = IsFullScreen;
            this.Type = Type;
            this.Destroyable = Destroyable;
        }
    }
}
