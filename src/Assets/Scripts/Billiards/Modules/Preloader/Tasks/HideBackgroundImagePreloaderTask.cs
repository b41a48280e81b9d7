/*
 * Preloader task that dispatches HidePreloaderImageSignal and then continues with the base
 * coroutine. Its progress jumps straight from 0 to 1 once IsDone is set.
 */
using System.Collections;
using Assets.Scripts.Billiards.App.Signals;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class HideBackgroundImagePreloaderTask : AbstractPreloaderTask
  {
    [Inject]
    public HidePreloaderImageSignal HidePreloaderImageSignal { get; set; }

    public override float Progress
    {
      get { return this.IsDone ? 1f : 0f; }
    }

    protected override IEnumerator TaskCoroutine()
    {
      this.HidePreloaderImageSignal.Dispatch();
      yield return base.TaskCoroutine();
    }
  }
}
