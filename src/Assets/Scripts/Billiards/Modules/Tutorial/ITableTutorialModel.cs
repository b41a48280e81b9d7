/*
 * Tutorial table state, made of a NotifiableValue step number, the current ball to pot as an int,
 * a Clear call and table setup from HistoryData.
 */
using Assets.Scripts.Billiards.Modules.Table.PracticeHistory;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Tutorial {
	public interface ITableTutorialModel {
		NotifiableValue<int> TutorialStep { get; set; }
		int CurrentBallToPot { get; set; }
		void Clear ();
		void SetupTable(HistoryData tableData);
	}
}
