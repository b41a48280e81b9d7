/*
 * Configures a spawned side-menu button by setting the sprite on its child named "Icon" from a
 * serialized sprite or a named asset, then setting its Toggle to the serialized on state.
 */
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Common.Helpers;
using Ninject;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Redesign
{
    public class SideButtonInitializer : StrangeBehaviour, IInitializer
    {
        public int InitializeOrder { get; set; }
        [SerializeField]
        private bool isOn;
        [SerializeField]
        private Sprite Icon;
        [SerializeField]
        private string iconName = string.Empty;

        [Inject]
        public BilliardsAssetManager BilliardsAssetManager { get; set; }

        public void Initialize(GameObject spawnedObject)
        {
            var iconGoList = GameObjectHelper.FindInChildren(spawnedObject, "Icon");
            var img = iconGoList.GetComponent<Image>();

            if (Icon != null)
            {
                img.sprite = Icon;
            }

            // This check runs after the Icon check, so when both are set, the asset loaded by
            // iconName replaces the serialized sprite.
            if (iconName != string.Empty)
            {
                var icon = BilliardsAssetManager.GetAsset<Sprite>(iconName);
                img.sprite = icon;
            }

            // GetComponentInChildren searches spawnedObject itself before its children and returns
            // the first Toggle it finds.
            spawnedObject.GetComponentInChildren<Toggle>().isOn = isOn;
        }
    }
}
