/*
 * Waits until one specific ball is pocketed. Perform marks that ball as the one to pot and
 * subscribes to the pocketed signal. The handler finishes only for the matching ball id.
 */
using Assets.Scripts.Billiards.Modules.Table.Balls;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class PotBallAction : TutorialAction
    {
        private readonly int ballId;
        private readonly GameObject indicator;

        [Inject]
        public ITableTutorialModel TableTutorialModel { get; set; }

        [Inject]
        public BallPocketedSignal BallPocketedSignal { get; set; }

        public PotBallAction(int ballId, GameObject indicator)
        {
            this.ballId = ballId;
            this.indicator = indicator;
        }

        public override void Perform()
        {
            TableTutorialModel.CurrentBallToPot = ballId;
            BallPocketedSignal.AddListener(OnBallPocketed);
        }

        private void OnBallPocketed(BallController ball)
        {
            // Pockets of other balls are ignored and the subscription stays in place. This action
            // never fails; it simply waits for the right ball.
            if (ball.Model.Id == ballId)
            {
                BallPocketedSignal.RemoveListener(OnBallPocketed);
                indicator.SetActive(false);
                Finish();
            }
        }
    }
}
