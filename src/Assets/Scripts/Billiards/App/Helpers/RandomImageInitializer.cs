/*
 * When Initialize is called, gives the spawned object's Image a sprite picked uniformly from the
 * serialized list. Objects without an Image are left as they are.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class RandomImageInitializer : StrangeBehaviour, IInitializer
    {
        [SerializeField]
        List<Sprite> randomSprites;

        public int InitializeOrder
        {
            get;
            set;
        }

        public void Initialize(GameObject spawnedObject)
        {
            SetRandomSprite(spawnedObject);
        }

        private void SetRandomSprite(GameObject objectWithImage)
        {
            var image = objectWithImage.GetComponent<Image>();

            if (image != null)
            {
                var sprite = randomSprites[GetSpriteNumber()];
                image.sprite = sprite;
            }
        }

        private int GetSpriteNumber()
        {
            // The integer overload of Random.Range excludes its maximum, so the index runs from 0
            // to Count - 1. The list must hold at least one sprite.
            return UnityEngine.Random.Range(0, randomSprites.Count);
        }
    }
}
