/*
 * Each time the object is enabled, it becomes the last child of its parent. In a uGUI hierarchy
 * that draws it above its siblings.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using Assets.Scripts.Common.Helpers;


using strange.extensions.signal.impl;
using strange.extensions.injector.api;

using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Components;

using Assets.Scripts.Billiards.App.Signals;

using strange.extensions.command.impl;

using Assets.Scripts.Billiards.App.Helpers;

    public class MoveToFrontPanel : MonoBehaviour
    {
        private void OnEnable()
        {
            transform.SetAsLastSibling();
        }
    }
