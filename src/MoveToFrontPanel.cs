using UnityEngine;
using strange.extensions.mediation.impl;

using Assets.Scripts.Common.Helpers;

using Gamedesire.SGS.Services.Judge;

using strange.extensions.signal.impl;
using strange.extensions.injector.api;

using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Components;

using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.Vocabulary.Signals;

using strange.extensions.command.impl;

using Assets.Scripts.Billiards.App.Elements.MenuBars;
using Assets.Scripts.Billiards.App.Signals.ToMainController;
using Assets.Scripts.Billiards.App.Signals.Controllers;
using Assets.Scripts.Common.Signals;
using Assets.Scripts.Billiards.App.Signals.ToGameController;
using Assets.Scripts.Billiards.App.Signals.Views;
using Assets.Scripts.Billiards.Modules.Pocket.Signals;
using Assets.Scripts.Billiards.Modules.Shop.Signals;
using Assets.Scripts.Billiards.App.Helpers;

    public class MoveToFrontPanel : MonoBehaviour
    {
        private void OnEnable()
        {
            transform.SetAsLastSibling();
        }
    }
