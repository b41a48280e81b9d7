/*
 * Result-screen contract. In one Init call it receives a flag named IsPlayer, that player's game
 * results model and the player's information model.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Multiplayer.PlayerAvatar.PlayerInformation;

namespace Assets.Scripts.Billiards.Modules.Table.Multiplayer.ResultScreen {

	public interface IPlayerResults  {

		void Init (
				bool IsPlayer,
				PlayerGameResultsModel resultsModel,
				PlayerInformationModel playerInformationModel
			);
	}
}
