/*
 * Routes a content prefab to the content slot on the requested face of the card's CardFlipper;
 * that slot then instantiates it once.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card
{
    public class CardContentManager : MonoBehaviour
    {
        [SerializeField]
        CardFlipper cardFlipper;

        public void SetContentToManage(GameObject contentToManage, CardFace cardFace)
        {
            // Looked up on every call, replacing any serialized reference, so a CardFlipper must
            // be on this object or one of its children.
            cardFlipper = GetComponentInChildren<CardFlipper>();

            switch (cardFace)
            {
                case CardFace.FRONTFACE:
                    cardFlipper.CardFrontface
                        .GetComponentInChildren<CardContentController>()
                        .SetCardContent(contentToManage);
                    break;
                case CardFace.BACKFACE:
                    // Unlike the front-face search, inactive children are included here, since the
                    // back face is switched off while the front shows. The first slot found is
                    // used.
                    cardFlipper.CardBackface
                        .GetComponentsInChildren<CardContentController>(true)[0]
                        .SetCardContent(contentToManage);
                    break;
                default:
                    break;
            }
        }
    }
}
