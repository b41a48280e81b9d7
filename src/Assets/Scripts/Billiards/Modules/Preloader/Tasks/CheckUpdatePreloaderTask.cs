/*
 * Supplies the Preloader/CheckUpdate prefab path under PREFABS for the base task to load and
 * instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CheckUpdatePreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.PREFABS + "Preloader/CheckUpdate"; }
    }
  }
}
