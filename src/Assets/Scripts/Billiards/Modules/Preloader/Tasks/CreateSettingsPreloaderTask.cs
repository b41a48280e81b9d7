/*
 * Supplies the Settings/Settings prefab path for the base task to load and instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateSettingsPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.PREFABS + "Settings/Settings"; }
    }
  }
}
