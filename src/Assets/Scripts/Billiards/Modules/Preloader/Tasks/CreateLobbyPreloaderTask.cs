/*
 * Supplies the Lobby prefab path for the base task to load, instantiate and inject.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreateLobbyPreloaderTask : CreatePrefabPreloaderTask
  {
    protected override string PrefabPath
    {
      get { return ResourcePath.LOBBY + "Lobby"; }
    }
  }
}
