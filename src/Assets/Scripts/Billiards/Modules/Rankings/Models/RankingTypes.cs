/*
 * Lists ranking periods and a friends list, numbered zero to four, with UNDEFINED fixed at minus
 * one.
 */
namespace Assets.Scripts.Billiards.Modules.Rankings.Models {
	public enum RankingTypes {
		DAILY,
		WEEKLY,
		MONTHLY,
		YEARLY,
		FRIENDS,
		UNDEFINED = -1
	}
}
