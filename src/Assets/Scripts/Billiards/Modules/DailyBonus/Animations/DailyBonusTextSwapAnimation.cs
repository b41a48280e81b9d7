/*
 * Plays a one-time text swap on the first click of this object's button. The text fades out over
 * 0.3 s, its localization key changes, and it fades back in. Later clicks do nothing because the
 * changed flag stays set. The listener is added in Start and removed in OnDestroy, and the tweens
 * target this component so they can be killed with it.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Animations
{
    public class DailyBonusTextSwapAnimation : StrangeBehaviour
    {
        private const float ANIMATION_DURATION = 0.3f;

        [SerializeField]
        private VocabularyTextSetter sourceText;
        private bool changed;

        protected override void Start()
        {
            base.Start();
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Kills any swap still running so its callback cannot touch the text after
            // destruction.
            DOTween.Kill(this);
            GetComponent<Button>().onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            if (!changed)
            {
                PlaySwapText();
                // Set after starting the sequence; once true, the swap never plays again for this
                // instance.
                changed = true;
            }
        }

        private void PlaySwapText()
        {
            // Clears any earlier sequence targeting this component before building the new one.
            DOTween.Kill(this);
            var sequence = DOTween.Sequence().SetTarget(this);
            sequence.Append(sourceText.GetComponent<Text>().DOFade(0, ANIMATION_DURATION).SetEase(Ease.InOutCubic));
            // Runs between the two fades, so the key changes while the text is fully transparent.
            sequence.AppendCallback(() => sourceText.Set("IDS_PROGBONUS_I_LETTER_TOOLTIP"));
            sequence.Append(sourceText.GetComponent<Text>().DOFade(1, ANIMATION_DURATION).SetEase(Ease.InOutCubic));
        }
    }
}
