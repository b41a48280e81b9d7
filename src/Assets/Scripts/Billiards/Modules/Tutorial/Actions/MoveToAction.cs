/*
 * Tweens a transform's world position, not its local position, to the given point over the given
 * seconds. It reports finished when the tween completes.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class MoveToAction : TutorialAction
    {
        private readonly Transform target;
        private readonly Vector3 position;
        private readonly float time;

        public MoveToAction(Transform target, Vector3 position, float time)
        {
            this.target = target;
            this.position = position;
            this.time = time;
        }

        public override void Perform()
        {
            target.DOMove(position, time).OnComplete(Finish);
        }
    }
}
