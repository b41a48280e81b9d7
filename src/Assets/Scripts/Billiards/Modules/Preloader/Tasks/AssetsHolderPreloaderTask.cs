/*
 * Loads the AssetsHolder prefab asynchronously and instantiates it. It copies the shop sprites and
 * default avatar into the asset manager. It then creates a native Android audio pool of 48 and
 * registers each sound both as an AudioClip and as a native ID. After that it initialises
 * SoundSystem and dispatches MapRootSoundSignal before completing.
 */
using System.Collections;
using Assets.Scripts.Billiards.App.Signals;
using strange.extensions.injector.api;
using UnityEngine;
using Assets.Scripts.Billiards.App;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class AssetsHolderPreloaderTask : AbstractPrefabPreloaderTask
  {
    [Inject]
    public BilliardsAssetManager AssetManager { get; set; }

    [Inject]
    public MapRootSoundSignal MapRootSoundSignal { get; set; }

    [Inject]
    public IInjector Injector { get; set; }

    [Inject]
    public SoundSystem SoundSystem { get; set; }

    protected override IEnumerator TaskCoroutine()
    {
      
      this.resourceRequest = Resources.LoadAsync("Prefabs/AssetManager/AssetsHolder");
      yield return this.resourceRequest;

      // Waits a further tenth of a second after the load before the asset is used.
      yield return new WaitForSeconds(0.1f);

      GameObject loadManagedAsset = this.Asset as GameObject;

      GameObject instantiatedAsset = Object.Instantiate<GameObject>(loadManagedAsset);

      var preloadHolder = instantiatedAsset.GetComponent<AssetPreloadHolder>();

      foreach(Sprite spriteItem in preloadHolder.ShopGenericItem)
      {
        // Dictionary.Add throws on a repeated name, so shop sprite names in the holder must be
        // unique.
        this.AssetManager.ShopSpriteDictionary.Add(spriteItem.name, spriteItem);
        // Yields one frame per item so that filling does not stall a single frame.
        yield return null;
      }

      this.AssetManager.DefalutAvatar = preloadHolder.DefaultAvatar;

      AndroidNativeAudio.makePool(48);

      foreach (AudioClip audioItem in preloadHolder.Sounds)
      {
        // A null sound entry is skipped with a warning instead of stopping the task.
        if (audioItem == null)
        {
            Debug.LogWarning("AssetsHolderPreloaderTask: audio item == null");
        }
        else
        {
            this.AssetManager.AudioClipsDictionary.Add(audioItem.name, audioItem);
            // Expects a file named Sounds/<clip name>.mp3 for every clip, and clip names must be
            // unique.
            this.AssetManager.AndroidAudioClipsDictionary.Add(audioItem.name, AndroidNativeAudio.load("Sounds/" + audioItem.name + ".mp3", false));
            yield return null;
        }
      }
      yield return null;
      // Runs after both sound dictionaries are filled.
      this.SoundSystem.Init();

      yield return null;

      this.MapRootSoundSignal.Dispatch();

      yield return base.TaskCoroutine();
    }

  }
}
