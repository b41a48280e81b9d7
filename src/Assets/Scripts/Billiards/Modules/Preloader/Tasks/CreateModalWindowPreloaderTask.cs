/*
 * Supplies the ModalWindowConstructor prefab path under WINDOWS for the base task to load and
 * instantiate.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateModalWindowPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.WINDOWS + "ModalWindowConstructor"; }
    }
  }
}
