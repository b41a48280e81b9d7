/*
 * After a text update, sets the Text's RectTransform width to the text's preferred width while
 * keeping its height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Components
{
    public class GDBitmapFont : MonoBehaviour, IAfterUpdateText
    {
        public void AfterUpdateText()
        {
            var text = GetComponent<Text>();
            text.rectTransform.sizeDelta = new Vector2(text.preferredWidth, text.rectTransform.sizeDelta.y);
        }
    }
}
