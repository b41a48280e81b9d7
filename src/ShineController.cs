/*
 * Loops a hidden-then-visible sweep of the Image. After a 4 second wait, it shows the image and
 * slides its anchored x to the mirrored value over 0.8 seconds, so a start x of 200 ends at -200.
 * It then hides the image and snaps it back to the start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShineController : MonoBehaviour
{
    Image View;

    private void Awake()
    {
        View = GetComponent<Image>();
        var pos = View.rectTransform.anchoredPosition.x;

        Sequence Seq = DOTween.Sequence();

        Seq.AppendCallback(() =>
        {
            View.enabled = true;
        });

        Seq.Append(View.rectTransform.DOAnchorPosX(-pos, 0.8f).SetEase(Ease.Linear));

        Seq.AppendCallback(() =>
        {
            View.enabled = false;
        });

        // PrependInterval puts the wait at the start of each loop, even though it is added after
        // the slide.
        Seq.PrependInterval(4f);

        Seq.AppendCallback(() =>
        {
            View.rectTransform.anchoredPosition = new Vector2(pos, View.rectTransform.anchoredPosition.y);
        });

        // The loop targets View, so View.DOKill in OnDestroy stops it.
        Seq.SetLoops(-1).SetTarget(View);
        Seq.Play();
    }

    void OnDestroy()
    {
        View.DOKill();
    }
}
