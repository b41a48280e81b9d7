// Stand-in for the ball simulation, which lies outside this fragment: it only holds the balls the table sets up.
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class PhysicsEngine
    {
        public List<BallModel> Balls = new List<BallModel>();
    }
}
