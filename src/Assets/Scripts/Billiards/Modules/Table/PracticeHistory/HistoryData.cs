/*
 * Plain data holding a double and a table description string.
 */
namespace Assets.Scripts.Billiards.Modules.Table.PracticeHistory
{
    public class HistoryData
    {
        public double Alpha;

        public string tableDescription;
    }
}
