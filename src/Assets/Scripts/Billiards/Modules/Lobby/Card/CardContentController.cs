/*
 * Card-face slot that spawns its content only once. The first prefab it is given is kept, and
 * later calls neither replace it nor create a second instance. The instance is parented here with
 * worldPositionStays false, so it takes the slot's local layout.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card
{
    public class CardContentController : MonoBehaviour
    {
        GameObject contentToBeInstantiated;
        GameObject contentInstance;
        
        public void SetCardContent(GameObject content)
        {
            if (contentToBeInstantiated == null)
            {
                contentToBeInstantiated = content;
            }
            InstatniateContent();
        }

        private void InstatniateContent()
        {
            if (contentInstance == null)
            {
                contentInstance = Instantiate(contentToBeInstantiated);
                contentInstance.transform.SetParent(this.transform, false);
            }
        }
    }
}
