/*
 * At Start, copies the assigned TextAsset's contents into the Text component on the same object.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
    public class BuildWatermark : StrangeBehaviour
    {
        public TextAsset BuildWatermarkText;
        protected override void Start()
        {
            base.Start();
            Text textComponent = GetComponent<Text>();
            textComponent.text = BuildWatermarkText.text;
        }
    }
}
