/*
 * Animates a Text label's number from the last shown value to a new one with a DOTween tween, or
 * jumps straight to it. Each step writes both the field and the label, so a new tween starts from
 * wherever the previous one stopped.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Components
{
    public class CounterValueChanger : MonoBehaviour
    {
        [SerializeField]
        private float changeDuration = 0.5f;

        private long value;

        public void SetValue(long newValue)
        {
            DOTween.Kill(this);
            // Killing tweens targeted at this stops an older count first; each step truncates the
            // float, so 150.7 shows as 150, and OnComplete writes the exact target.
            DOTween.To(x => ShowValue((long)x), value, newValue, changeDuration).SetTarget(this).OnComplete(() => ShowValue(newValue));
        }

        public void SetValueImmediatelly(long newValue)
        {
            DOTween.Kill(this);
            ShowValue(newValue);
        }

        private void ShowValue(long newValue)
        {
            value = newValue;
            GetComponent<Text>().text = newValue.ToString();
        }
    }
}
