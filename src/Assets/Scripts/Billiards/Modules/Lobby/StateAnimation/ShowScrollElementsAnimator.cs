/*
 * Runs staggered DOTween scale animations over the children of elementsParent, or over this
 * object's children when no parent is set. Open grows each child from zero to full size, and Close
 * shrinks each child from full size to zero.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.StateAnimation
{
    public class ShowScrollElementsAnimator : MonoBehaviour, IStateAnimation
    {
        [SerializeField]
        private Transform elementsParent;

        [SerializeField]
        private float elementDelay = 0.1f;

        [SerializeField]
        private float duration = 0.3f;

        public void Open()
        {
            Animate(Vector3.one);
        }

        public void Close()
        {
            Animate(Vector3.zero);
        }

        private void Animate(Vector3 scale)
        {
            int index = 0;
            foreach (Transform element in elementsParent != null ? elementsParent : transform)
            {
                element.DOKill();
                // Snaps each child to the opposite end first, so every run starts from there. For
                // example, Open sets (0,0,0) and then grows to (1,1,1), and DOKill stops any
                // half-finished run.
                element.localScale = Vector3.one - scale;
                // The delay grows with child order: with 0.1 s, the third child waits 0.2 s.
                element.DOScale(scale, duration).SetDelay(elementDelay * index++);
            }
        }
    }
}
