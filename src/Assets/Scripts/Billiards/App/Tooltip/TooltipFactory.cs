/*
 * Builds tooltip objects from Resources prefabs: CreateTextForTooltip makes the text content and
 * CreateTooltip wraps it in a background sized to fit. The caller parents the result.
 */
using Assets.Scripts.Billiards.App.Components;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Tooltip
{
    public class TooltipFactory
    {
        /// <summary>
        /// Added to the content size, so 150 x 40 content gives a 200 x 50 background.
        /// </summary>
        private Vector2 BackgroundPadding = new Vector2(50, 10);
        /// <summary>
        /// The content is placed 15 units left of the tooltip's centre.
        /// </summary>
        private Vector2 ContentCenter = new Vector2(-15, 0);

        public TooltipFactory()
        {
        }

        public GameObject CreateTooltip(Helpers.Anchor anchore, Vector2 pos, GameObject content)
        {
            GameObject tooltip = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Tooltip/TooltipView"));
            content.transform.SetParent(tooltip.transform);
            RectTransform tooltipRectTransform = tooltip.GetComponent<RectTransform>();
            // Anchors are set before anchoredPosition, so pos is measured from the new anchors.
            anchore.ChangeAnchoreInRecTransform(tooltipRectTransform);
            tooltipRectTransform.anchoredPosition = pos;

            TooltipController tooltipController = tooltip.GetComponent<TooltipController>();
            Vector2 sizeDelta = content.GetComponent<RectTransform>().sizeDelta + BackgroundPadding;
            content.GetComponent<RectTransform>().anchoredPosition = ContentCenter;

            tooltipController.SetRectTransformToBackground(sizeDelta, anchore);

            return tooltip;
        }

        public GameObject CreateTextForTooltip(string text)
        {
            GameObject textObject = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Tooltip/TooltipText"));
            textObject.GetComponent<VocabularyTextSetter>().IDS = text;
            return textObject;
        }
    }
}
