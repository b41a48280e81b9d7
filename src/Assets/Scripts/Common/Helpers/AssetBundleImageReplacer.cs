/*
 * Replaces the picture on its own GameObject at Start with a Sprite fetched by assetName from
 * BilliardsAssetManager. It fills whichever of Image, RawImage and SpriteRenderer are present.
 */
namespace Assets.Scripts.Common.Helpers
{
    using Assets.Scripts.Billiards.Modules.Preloader;
    using UnityEngine;
    using UnityEngine.UI;

    public class AssetBundleImageReplacer : StrangeBehaviour
    {
        [SerializeField]
        private string assetName;

        [Inject]
        public BilliardsAssetManager BilliardsAssetManager { get; set; }

        protected override void Start()
        {
            base.Start();
            var newSprite = BilliardsAssetManager.GetAsset<Sprite>(assetName);

            // A missing asset is only logged. The null is still assigned below, so any existing
            // picture is cleared.
            if (newSprite == null)
            {
                Debug.Log("Missing Asset: " + assetName + " for: " + gameObject.name);
            }

            var image = GetComponent<Image>();
            if (image)
            {
                image.sprite = newSprite;
            }

            var rawImage = GetComponent<RawImage>();
            if (rawImage)
            {
                // A RawImage takes a texture, so the sprite's texture is used. A null sprite is
                // turned into a null texture here rather than dereferenced.
                rawImage.texture = newSprite != null ? newSprite.texture : null;
            }

            var spriteRendererComponent = GetComponent<SpriteRenderer>();
            if (spriteRendererComponent)
            {
                spriteRendererComponent.sprite = newSprite;
            }
        }
    }
}
