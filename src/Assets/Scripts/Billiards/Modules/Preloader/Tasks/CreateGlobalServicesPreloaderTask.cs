/*
 * Supplies the GlobalServices prefab path under APPLICATION for the base task to load and
 * instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateGlobalServicesPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.APPLICATION + "GlobalServices"; }
    }
  }
}
