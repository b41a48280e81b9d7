/*
 * Dialog element for the TitleDialogueText prefab. Setup sets the constructor's string as IDS on
 * the first VocabularyTextSetter in the instance or its children.
 */
using Assets.Scripts.Billiards.App.Components;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class TitleTextDialogWindowElement : BaseDialogWindowElement
    {
        protected override string PREFAB
        {
            get { return "Prefabs/Windows/TitleDialogueText"; }
        }
        private string dialogText;

        public TitleTextDialogWindowElement(string text)
        {
            dialogText = text;
        }

        protected override void Setup(GameObject objectToSetup)
        {
            objectToSetup.GetComponentInChildren<VocabularyTextSetter>().IDS = dialogText;
        }
    }
}
