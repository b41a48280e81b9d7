/*
 * Dialog button controller with a forced ordering value and an initialization step.
 */
namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
	public interface IDialogButtonController
	{
		int ForcedOrder { get; }

		void Initialize();
	}
}
