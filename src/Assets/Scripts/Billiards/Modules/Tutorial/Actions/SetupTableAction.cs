/*
 * Hands stored table data to the tutorial table model, which clears the balls and rebuilds them.
 * It then finishes in the same call without waiting.
 */
using Assets.Scripts.Billiards.Modules.Table.PracticeHistory;

namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class SetupTableAction : TutorialAction
    {
        private readonly HistoryData tableData;

        [Inject]
        public ITableTutorialModel TableTutorialModel { get; set; }

        public SetupTableAction(HistoryData tableData)
        {
            this.tableData = tableData;
        }

        public override void Perform()
        {
            TableTutorialModel.SetupTable(tableData);
            Finish();
        }
    }
}
