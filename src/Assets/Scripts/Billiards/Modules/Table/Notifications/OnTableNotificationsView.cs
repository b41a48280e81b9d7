/*
 * Shows one notification at a time in a window area that slides down by the content's height while
 * a gradient fades to half alpha. Hide slides the area back, fades the gradient out and destroys
 * the content when the slide ends. A Show while something is visible hides first and retries after
 * 0.55 seconds, just past the 0.5 second hide animation, so new content waits until the old one is
 * destroyed.
 */
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class OnTableNotificationsView : StrangeBehaviour, IPoolableBehaviour
	{
		[SerializeField]
		private RectTransform windowArea;

		[SerializeField]
		private Image gradient;

		private GameObject currentWindowContent;

		protected override void OnDestroy()
		{
			OnReturnToPool();
			base.OnDestroy();
		}

		public void StartAfterPool()
		{
		}

		public void OnReturnToPool()
		{
			gradient.DOKill();
			// Killing tweens targeted at windowArea cancels a pending auto-hide, and killing those
			// targeted at this component cancels pending show retries.
			DOTween.Kill(currentWindowContent);
			DOTween.Kill(windowArea);
			DOTween.Kill(this);
		}

		public bool IsVisible
		{
			get
			{
				// Counts as visible from forceShow until onHideComplete clears the content, which
				// covers the whole hide animation.
				return currentWindowContent != null;
			}
		}

		public void Show(GameObject windowContent, float time)
		{
			windowContent.transform.SetParent(windowArea.transform, false);
			// Content stays inactive until it is actually shown, including while it waits for a
			// retry.
			windowContent.SetActive(false);

			if (canShow(windowContent))
			{
				forceShow(windowContent);

				// The auto-hide is targeted at windowArea, so a later Hide or forceShow kills it.
				DOVirtual.DelayedCall(time, Hide).SetTarget(windowArea);
			}
			else
			{
				Hide();
				DOVirtual.DelayedCall(0.55f, () =>
				{
					Show(windowContent, time);
				}).SetTarget(this);
			}
		}

		public void Show(GameObject windowContent)
		{
			windowContent.transform.SetParent(windowArea.transform, false);
			windowContent.SetActive(false);

			if (canShow(windowContent))
			{
				forceShow(windowContent);
			}
			else
			{
				Hide();
				DOVirtual.DelayedCall(0.55f, () =>
				{
					Show(windowContent);
				}).SetTarget(this);
			}
		}

		private bool canShow(GameObject windowContent)
		{
			return !IsVisible;
		}

		private void forceShow(GameObject windowContent)
		{
			currentWindowContent = windowContent;
			currentWindowContent.SetActive(true);

			var rect = currentWindowContent.GetComponent<RectTransform>();
			currentWindowContent.transform.SetParent(windowArea, false);

			windowArea.DOKill(false);

			gradient.enabled = true;
			gradient.DOFade(0.5f, 0.5f);

			// Slides down by the content's height; for example, content with a sizeDelta height of
			// 120 moves the area to -120.
			windowArea.DOLocalMoveY(-rect.sizeDelta.y, 0.5f);
		}

		public void Hide()
		{
			DOTween.Kill(currentWindowContent);
			DOTween.Kill(windowArea);

			gradient.DOFade(0, 0.5f).OnComplete(() =>
			{
				gradient.enabled = false;
			});

			windowArea.DOLocalMoveY(0, 0.5f).OnComplete(onHideComplete);
		}

		private void onHideComplete()
		{
			if (currentWindowContent != null)
			{
				Destroy(currentWindowContent);
				currentWindowContent = null;
			}
		}
	}
}
