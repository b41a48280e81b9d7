/*
 * Endlessly fades the Image on this object to alpha Out over one second and then to In over one
 * second. The sequence targets this component, so OnDestroy kills it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RepeatFadeInOutController : MonoBehaviour
{
    [SerializeField]
    float Out;
    [SerializeField]
    float In;

    Image View;

    private void Awake()
    {
        View = GetComponent<Image>();
        Sequence Seq = DOTween.Sequence();

        Seq.Append(View.DOFade(Out, 1).SetEase(Ease.InSine));
        Seq.Append(View.DOFade(In, 1).SetEase(Ease.InSine));

        Seq.SetLoops(-1).SetTarget(this);
        Seq.Play();
    }

    void OnDestroy()
    {
        DOTween.Kill(this);
    }
}
