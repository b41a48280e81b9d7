/*
 * Dialog element that instantiates the ContentDialogueText prefab. Setup assigns the constructor's
 * string to IDS on the first VocabularyTextSetter found on the instance or its children.
 */
using Assets.Scripts.Billiards.App.Components;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class ContentTextDialogWindowElement : BaseDialogWindowElement
    {
        protected override string PREFAB { get { return "Prefabs/Windows/ContentDialogueText"; } }
        private string dialogText;

        public ContentTextDialogWindowElement(string text)
        {
            dialogText = text;
        }

        protected override void Setup(GameObject objectToSetup)
        {
            objectToSetup.GetComponentInChildren<VocabularyTextSetter>().IDS = dialogText;
        }
    }
}
