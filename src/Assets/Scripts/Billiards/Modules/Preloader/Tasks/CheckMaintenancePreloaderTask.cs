/*
 * Supplies the CHECK_MAINTENANCE resource path as the prefab for the base task to load and
 * instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CheckMaintenancePreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.CHECK_MAINTENANCE; }
    }
  }
}
