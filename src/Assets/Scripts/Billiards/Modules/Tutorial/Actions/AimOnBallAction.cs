/*
 * A tutorial action that passes when the player presses and then releases with the pointer on a
 * given ball. Perform marks that ball as the one to pot and subscribes to both touch signals. The
 * release handler unsubscribes, then either finishes, or shows the hint again and fails. Failing
 * lets the owning step call Perform again for a retry.
 */
using System.Linq;
using Assets.Scripts.Billiards.Modules.Table.Balls;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class AimOnBallAction : TutorialAction
    {
        /// <summary>
        /// This is a world-space radius around the ball centre. For example, a pointer at (1.05, 2)
        /// with the ball at (1, 2) is 0.05 away and passes.
        /// </summary>
        private const float AimTolerance = 0.1f;

        private readonly Signal touchUp;
        private readonly Signal touchDown;
        private readonly int ballId;
        private readonly GameObject indicator;
        private bool pressed;

        [Inject]
        public ITableTutorialModel TableTutorialModel { get; set; }

        public AimOnBallAction(Signal touchUp, Signal touchDown, int ballId, GameObject indicator)
        {
            this.touchUp = touchUp;
            this.touchDown = touchDown;
            this.ballId = ballId;
            this.indicator = indicator;
        }

        public override void Perform()
        {
            TableTutorialModel.CurrentBallToPot = ballId;
            pressed = false;
            touchDown.AddListener(OnTouchDown);
            touchUp.AddListener(OnTouchUp);
        }

        private void OnTouchDown()
        {
            pressed = true;
            indicator.SetActive(false);
        }

        private void OnTouchUp()
        {
            // A release with no press since Perform is ignored, and both listeners stay attached.
            if (!pressed)
            {
                return;
            }

            touchDown.RemoveListener(OnTouchDown);
            touchUp.RemoveListener(OnTouchUp);
            if (IsAimedOnBall())
            {
                Finish();
            }
            else
            {
                indicator.SetActive(true);
                Fail();
            }
        }

        private bool IsAimedOnBall()
        {
            var ball = Object.FindObjectsOfType<BallController>().FirstOrDefault(b => b.Model != null && b.Model.Id == ballId);
            // Only active BallControllers are searched. The Vector2 conversion drops z, so only
            // the x and y distance counts.
            return ball != null && Vector2.Distance(Camera.main.ScreenToWorldPoint(Input.mousePosition), ball.transform.position) <= AimTolerance;
        }
    }
}
