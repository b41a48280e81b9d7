/*
 * Window activation step; any implementer must also implement IForceInject.
 */
namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public interface IWindowActivate : IForceInject
    {
        void Activate();
    }
}
