/*
 * Keeps the open windows as a stack in a list, with the top window last. ShowWindow moves a window
 * to the top and activates it. When that window is full-screen, the previous top is hidden after a
 * delay. HideWindow pops the top window and reactivates the new top. RemoveAllWindows deactivates
 * everything below the last full-screen window and returns the rest. Activation gives each IWindow
 * a draw order from the stack size and calls its IWindowActivate behaviours.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class WindowManagerModel
    {
        /// <summary>
        /// Ordered bottom to top; a GameObject is kept at most once because ShowWindow removes
        /// older entries for it first.
        /// </summary>
        List<WindowContentVO> windows = new List<WindowContentVO>();

        public int Count
        {
            get { return windows.Count; }
        }

        public Window CurrentActiveWindow()
        {
            if (windows.Count > 0)
            {
                return windows[windows.Count - 1].Type;
            }

            return Window.NONE;
        }

        public void ShowWindow(WindowContentVO windowVO, float time)
        {
            if (windows.Count > 0)
            {
                var previousWindow = windows[windows.Count - 1].GameObject;

                // The previous top is read before the stack changes and hidden only after the
                // delay, and only if the new window is full-screen and is a different object.
                DOVirtual.DelayedCall(time, () =>
                {
                    if (windowVO.IsFullScreen && previousWindow != windowVO.GameObject)
                    {
                        previousWindow.SetActive(false);
                    }
                });
            }

            // Re-showing a window already on the stack moves it to the top instead of adding a
            // second entry.
            windows.RemoveAll(x => x.GameObject == windowVO.GameObject);
            
            if (windows.Contains(windowVO))
            {
                windows.Remove(windowVO);
            }

            windows.Add(windowVO);

            // Runs after Add, so the order equals the new count: the third window gets order 3,
            // which WindowController turns into camera depth 10 + 3 * 5 = 25.
            ActivateWindow(windowVO);
        }

        public List<WindowContentVO> RemoveAllWindows()
        {
            // Example: for the stack [A, B(full), C], idx is 1, so A is deactivated and dropped,
            // and [B, C] is returned while the stack is cleared. With no full-screen window,
            // nothing is deactivated and every entry is returned.
            int idx = IndexOfLastFullScreenWindow();
            if (idx > -1)
            {
                for (int i = 0; i < idx; i++)
                {
                    DeactivateWindow(windows[i]);
                }

                // Windows from the last full-screen one upward are not deactivated here; the
                // caller gets them in the returned copy.
                windows.RemoveRange(0, idx);
            }

            var result = new List<WindowContentVO>(windows);
            windows.Clear();
            return result;
        }

        private int IndexOfLastFullScreenWindow()
        {
            for (int i = windows.Count - 1; i >= 0; i--)
            {
                if (windows[i].IsFullScreen)
                {
                    return i;
                }
            }
            
            return -1;
        }

        /// <summary>
        /// Returns the popped window without deactivating it, or null when the stack is empty.
        /// </summary>
        public WindowContentVO HideWindow()
        {
            if (windows.Count > 0)
            {
                int lastWindow = windows.Count - 1;
                var window = windows[lastWindow];
                windows.RemoveAt(lastWindow);

                if (windows.Count > 0)
                {                    
                    // lastWindow is the old top index, so lastWindow - 1 is the new top: with
                    // three windows, index 2 is removed and index 1 is activated.
                    ActivateWindow(windows[lastWindow-1]);
                }

                return window;
            }

            return null;
        }

        public IWindow GetCurrentWindow()
        {
            if (windows.Count > 0)
            {
                int lastWindow = windows.Count - 1;

                // Returns the first IWindow found in the top window's hierarchy, or null if it has
                // none.
                return windows[lastWindow].GameObject.GetComponentInChildren<IWindow>();
            }

            return null;
        }

        private void DeactivateWindow(WindowContentVO windowVO)
        {
            // Unity's null check also skips GameObjects that have already been destroyed.
            if (windowVO.GameObject != null)
            {
                // Passing true includes inactive children, so behaviours on hidden parts still get
                // Deactivate.
                var deactiveBehaviours = windowVO.GameObject.GetComponentsInChildren<IWindowDeactive>(true);

                foreach (var deactiveBehaviour in deactiveBehaviours)
                {
                    if (deactiveBehaviour != null)
                    {
                        deactiveBehaviour.Deactivate();
                    }
                    else
                    {
                        windowVO.GameObject.SetActive(false);
                    }
                }
            }
        }

        private void ActivateWindow(WindowContentVO windowVO)
        {
            // Both searches include inactive children, since a window being activated may still be
            // disabled.
            var activeBehaviours = windowVO.GameObject.GetComponentsInChildren<IWindowActivate>(true);
            var windowBehaviours = windowVO.GameObject.GetComponentsInChildren<IWindow>(true);

            foreach (var windowBehaviour in windowBehaviours)
            {
                if (windowBehaviour != null)
                {
                    windowBehaviour.SetWindowOrder(windows.Count);
                }
            }

            // The GameObject is enabled inside this loop, so a window with no IWindowActivate
            // component is not re-enabled here.
            foreach (var activeBehaviour in activeBehaviours)
            {
                if (activeBehaviour != null)
                {
                    activeBehaviour.Activate();
                    windowVO.GameObject.SetActive(true);
                }

                windowVO.GameObject.SetActive(true);
            }
        }

        /// <summary>
        /// True if any window on the stack is full-screen, not only the top one.
        /// </summary>
        public bool HaveFullScreenWindow
        {
            get
            {
                for (int i = 0; i < windows.Count; i++)
                {
                    if (windows[i].IsFullScreen)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public A TopWindowGetComponent<A>() where A : Component
        {
            // Looks only on the top window's root object, and returns null when the stack is
            // empty.
            return windows.Count > 0 ? windows.Last().GameObject.GetComponent<A>() : null;
        }
    }
}
