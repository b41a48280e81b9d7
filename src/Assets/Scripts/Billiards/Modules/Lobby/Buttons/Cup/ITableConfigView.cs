/*
 * View that receives a TableConfigData to show; its property can only be set.
 */
using Assets.Scripts.Billiards.Modules.Lobby.GameConfig;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons.Cup
{
	public interface ITableConfigView
	{
		TableConfigData TableConfig { set; }
	}
}
