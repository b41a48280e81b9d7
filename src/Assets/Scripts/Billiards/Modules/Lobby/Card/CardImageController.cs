/*
 * Sets a card's picture and its availability look. Availability swaps only the front face between
 * the normal and desaturated materials. SetCardImage puts the same sprite on both faces, so a flip
 * shows the same picture.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card {

    public class CardImageController : MonoBehaviour {
        
        [SerializeField]
        private Image frontfaceCardImage;
        
        [SerializeField]
        private Image backfaceCardImage;
        
        [SerializeField]
        private Material desaturatedMaterial;
        
        [SerializeField]
        private Material normalMaterial;

        public void SetCardAvaliability(bool cardAvailable) {
            frontfaceCardImage.material = cardAvailable ? normalMaterial : desaturatedMaterial;
        }

        public void SetCardImage(Sprite newCardImage) {
            frontfaceCardImage.sprite = newCardImage;
            backfaceCardImage.sprite = newCardImage;
        }
    }
}
