/*
 * Supplies SHOP_SCENE_PREFAB as the prefab path for the base task to load and instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateShopPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.SHOP_SCENE_PREFAB; }
    }
  }
}
