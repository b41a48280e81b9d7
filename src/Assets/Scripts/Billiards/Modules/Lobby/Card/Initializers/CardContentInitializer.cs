/*
 * Card initializer that adds a configured content prefab to one face of a spawned card. It finds
 * the CardContentManager in the spawned object's hierarchy and passes the prefab and face on. The
 * order value is serialized, so it can be set per initializer in the inspector.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers
{
    public class CardContentInitializer : MonoBehaviour, IInitializer
    {
        [SerializeField]
        GameObject contentToBeAdded;

        [SerializeField]
        CardFace cardFace;

        [SerializeField]
        int initializeOrder;

        public int InitializeOrder
        {
            get
            {
                return initializeOrder;
            }

            set
            {
                initializeOrder = value;
            }
        }

        public void Initialize(GameObject spawnedObject)
        {
            // GetComponentInChildren also checks the spawned object itself, and it finds active
            // objects only.
            CardContentManager cardContentManager = spawnedObject.GetComponentInChildren<CardContentManager>();
            cardContentManager.SetContentToManage(contentToBeAdded, cardFace);
        }
    }
}
