/*
 * Write-only setter through which a PlayerInformationModel is pushed into the implementer.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Multiplayer.PlayerAvatar.PlayerInformation {

	public interface ISetPlayerModel {

		PlayerInformationModel Model { set; }
	}
}
