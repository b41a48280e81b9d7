/*
 * Looks up sprites from a serialized array by name. Awake indexes them into a dictionary, and
 * GetTextureByName reads it, returning null for unknown names or before Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class TextureRepository : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] sprites;

        private Dictionary<string, Sprite> byNameSpriteDictionary;

        public TextureRepository()
        {
            byNameSpriteDictionary = new Dictionary<string, Sprite>();
        }
        protected void Awake()
        {
            if (sprites != null)
            {
                foreach (var sprite in sprites)
                {
                    // Indexer assignment lets a later sprite with a duplicate name replace an
                    // earlier one instead of throwing.
                    byNameSpriteDictionary[sprite.name] = sprite;
                }
            }
        }

        public Sprite GetTextureByName(string name)
        {
            if (byNameSpriteDictionary.ContainsKey(name))
            {
                return byNameSpriteDictionary[name];
            }
            return null;
        }
    }
}
