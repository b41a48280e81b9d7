/*
 * Each frame, moves this icon to the ball's position plus the offset, and shows its children only
 * while the ball is not eliminated. It does nothing until both the ball and its model are set.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Multiplayer.NineBall
{
    public class HelpIconNextBallController : MonoBehaviour
    {
        [SerializeField]
        private Vector3 offset;

        public BallModel BallModel { get; set; }

        public GameObject Ball { get; set; }

        private void Update()
        {
            if (Ball == null || BallModel == null)
                return;

            transform.position = Ball.transform.position + offset;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(!BallModel.IsEliminated);
            }
        }
    }
}
