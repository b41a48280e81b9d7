/*
 * Loads the PlayerProfile prefab and leaves the new instance inactive. It then binds the instance
 * in the injection binder as a GameObject named PlayerProfile, so other code can have it injected
 * under that name.
 */
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class CreatePlayerProfilePreloaderTask : CreatePrefabPreloaderTask
  {
    [Inject]
    public IInjectionBinder InjectionBinder { get; set; }

    protected override string PrefabPath
    {
      get { return ResourcePath.PLAYER_PROFILE + "PlayerProfile"; }
    }

    protected override void OnCreated(GameObject instance)
    {
      instance.SetActive(false);
      this.InjectionBinder.Bind<GameObject>().ToValue(instance).ToName("PlayerProfile");
    }
  }
}
