/*
 * Supplies the TopBar prefab path under SHOP for the base task to load and instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateTopBarPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.SHOP + "TopBar"; }
    }
  }
}
