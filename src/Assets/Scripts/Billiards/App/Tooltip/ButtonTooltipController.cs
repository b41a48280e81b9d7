/*
 * Shows a timed tooltip on its own GameObject. ShowTooltip builds the text and the tooltip through
 * the injected TooltipFactory and fades it in over 0.5 s. After
 * TooltipAnimationSpeed.ShowDurationNormal (5 s) it fades the tooltip out and destroys it.
 * TooltipVisible is true from the show until the fade-out starts.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Tooltip
{
    public class ButtonTooltipController : StrangeBehaviour
    {
        [Inject]
        public TooltipFactory TooltipFactory { get; set; }

        /// <summary>
        /// Text id passed to TooltipFactory.CreateTextForTooltip.
        /// </summary>
        [SerializeField]
        private string tooltipIds;

		[SerializeField]
		private Vector2 tooltipPosition;

		[SerializeField]
		private AnchorHorizontal anchroHorizontal;

		[SerializeField]
		private AnchorVertical anchroVertical;

        private GameObject tooltip;
        private CanvasGroup tooltipCanvasGroup;

        private bool tooltipVisible;
        public bool TooltipVisible { get { return tooltipVisible; } }

        protected override void Start()
        {
            base.Start();
            tooltipVisible = false;
        }

		public void ShowTooltip()
        {
            var tooltipContent = TooltipFactory.CreateTextForTooltip(tooltipIds);
            tooltip = TooltipFactory.CreateTooltip(new Anchor(anchroHorizontal, anchroVertical), tooltipPosition, tooltipContent);
            
            tooltipCanvasGroup = tooltip.GetComponent<CanvasGroup>();
            tooltipCanvasGroup.alpha = 0f;

            // Parented with worldPositionStays false, so the anchored position set by the factory
            // stays relative to this object.
            tooltip.transform.SetParent(gameObject.transform, false);
            // Tweens target this component, so they can all be killed together by that target.
            tooltipCanvasGroup.DOFade(1f, 0.5f).SetTarget(this);

            tooltipVisible = true;

            DOVirtual.DelayedCall(TooltipAnimationSpeed.ShowDurationNormal, HideTooltip).SetTarget(this);
        }

        private void HideTooltip()
        {
            // Unity's overloaded null check also treats an already destroyed tooltip as null, so a
            // late call does nothing.
            if (tooltip == null)
            {
                return;
            }

            tooltipVisible = false;

            tooltipCanvasGroup.DOFade(0f, 0.5f).SetTarget(this).OnComplete(DestroyTooltip);
        }

		public void DestroyTooltip()
		{
			if (tooltip == null)
			{
				return;
			}

			tooltipVisible = false;

			Object.DestroyObject(tooltip);
		}
    }
}
