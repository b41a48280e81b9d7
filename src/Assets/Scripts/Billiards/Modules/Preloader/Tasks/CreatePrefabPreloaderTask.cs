/*
 * Base for tasks that build a prefab. It loads the subclass's PrefabPath asynchronously from
 * Resources, instantiates the loaded object, binds it, injects it and spawns its sub-prefabs. It
 * then hands it to OnCreated and finally continues with the base coroutine.
 */
using System.Collections;
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public abstract class CreatePrefabPreloaderTask : AbstractPrefabPreloaderTask
  {
    [Inject]
    public IInjector Injector { get; set; }

    protected abstract string PrefabPath { get; }

    protected override IEnumerator TaskCoroutine()
    {
      this.resourceRequest = Resources.LoadAsync(this.PrefabPath);
      yield return this.resourceRequest;

      // Instantiation waits for the load request above to finish, and OnCreated runs only after
      // binding and injection.
      GameObject instance = Object.Instantiate((GameObject)this.Asset);
      instance.BindInstances();
      instance.InjectAndSpawnSubPrefabs(this.Injector);
      this.OnCreated(instance);

      yield return base.TaskCoroutine();
    }

    protected virtual void OnCreated(GameObject instance)
    {
    }
  }
}
