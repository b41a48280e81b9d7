/*
 * Dialog element that only names the ReconnectElement prefab; Create and the empty Setup are
 * inherited.
 */
namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class ReconnectContentWindowElement : BaseDialogWindowElement
    {
        protected override string PREFAB
        {
            get { return "Prefabs/Windows/ReconnectElement"; }
        }
    }
}
