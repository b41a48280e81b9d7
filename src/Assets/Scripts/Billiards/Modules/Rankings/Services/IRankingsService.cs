/*
 * Declares a rankings fetch that returns nothing, so any result has to arrive by another route.
 */
namespace Assets.Scripts.Billiards.Modules.Rankings.Services {
	public interface IRankingsService {

		void GetRankings ();
	}

}
