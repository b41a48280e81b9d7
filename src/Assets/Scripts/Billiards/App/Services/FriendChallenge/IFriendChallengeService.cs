/*
 * Friend challenge messaging: after InitHandlers registers its handlers, it sends an invitation to
 * a friend, or an acceptance or cancellation to a user ID, each for one game type.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;

namespace Assets.Scripts.Billiards.App.Services.FriendChallenge
{
	public interface IFriendChallengeService
	{
		void InitHandlers();

		void SendInvitation(FriendSocialModel friendModel, GameTypes gameType);

		void SendChallengeAcceptation(int userID, GameTypes gameType);

		void SendChallengeCancelation(int userID, GameTypes gameType);
	}
}
