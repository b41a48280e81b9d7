/*
 * Rebuilds the physics engine's balls from a text description. The form is the ball count, then
 * id:x:y entries, all separated by semicolons, which is the shape TutorialTableDescription
 * produces.
 */
using System;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.PracticeHistory;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class TableTutorialModel : ITableTutorialModel
    {
        [Inject]
        public PhysicsEngine PhysicsEngine { get; set; }

        public NotifiableValue<int> TutorialStep { get; set; } = new NotifiableValue<int>(-1);

        public int CurrentBallToPot { get; set; } = -1;

        public void Clear()
        {
            PhysicsEngine.Balls.Clear();
            CurrentBallToPot = -1;
        }

        public void SetupTable(HistoryData tableData)
        {
            Clear();
            var parts = tableData.tableDescription.Split(';');
            // Duplicate ball ids make ToDictionary throw.
            var placed = parts.Skip(1).Select(p => p.Split(':').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray())
                .ToDictionary(b => (int)b[0]);
            // Ids run from 0 up to the larger of two values: the stated count, or the highest
            // placed id plus one. For example, 3;0:0.5:0.2;4:1:1 gives 5 balls. Balls 0 and 4 are
            // placed, and balls 1 to 3 are eliminated at (0, 0).
            int count = Math.Max(int.Parse(parts[0]), placed.Keys.DefaultIfEmpty(-1).Max() + 1);
            for (int id = 0; id < count; id++)
            {
                double[] ball;
                bool onTable = placed.TryGetValue(id, out ball);
                PhysicsEngine.Balls.Add(new BallModel { Id = id, IsEliminated = !onTable, X = onTable ? ball[1] : 0, Y = onTable ? ball[2] : 0 });
            }
        }
    }
}
