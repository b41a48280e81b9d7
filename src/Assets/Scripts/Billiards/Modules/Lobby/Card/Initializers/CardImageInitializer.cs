/*
 * Card initializer that loads a sprite by its configured name from BilliardsAssetManager and sets
 * it on both faces through the spawned card's CardImageController. Its InitializeOrder is not
 * serialized, so it stays 0 unless set in code.
 */
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers
{
    class CardImageInitializer : MonoBehaviour, IInitializer
    {
        [SerializeField]
        string cardImageName = string.Empty;

        [Inject]
        public BilliardsAssetManager BilliardsAssetManager { set; get; }

        public int InitializeOrder { set; get; }

        public void Initialize(GameObject spawnedObject)
        {
            Sprite cardImage = BilliardsAssetManager.GetAsset<Sprite>(cardImageName);
            spawnedObject.GetComponentInChildren<CardImageController>().SetCardImage(cardImage);
        }
    }
}
