/*
 * Window deactivation step, the counterpart of IWindowActivate.
 */
namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public interface IWindowDeactive
    {
        void Deactivate();
    }
}
