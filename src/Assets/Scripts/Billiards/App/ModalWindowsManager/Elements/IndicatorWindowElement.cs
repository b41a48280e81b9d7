/*
 * Dialog element that instantiates the IndicatorForModalWindow prefab. During Setup it passes the
 * instance, together with the injector given to the constructor, to
 * GameObjectHelper.InjectAndSpawnSubPrefabs.
 */
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class IndicatorWindowElement : BaseDialogWindowElement
    {
        private IInjector injector;
        protected override string PREFAB
        {
            get { return "Prefabs/Windows/IndicatorForModalWindow"; }
        }

        public IndicatorWindowElement(IInjector injector)
        {
            this.injector = injector;
        }
    
        protected override void Setup(GameObject objectToSetup)
        {
            GameObjectHelper.InjectAndSpawnSubPrefabs(objectToSetup, injector);
        }
    }
}
