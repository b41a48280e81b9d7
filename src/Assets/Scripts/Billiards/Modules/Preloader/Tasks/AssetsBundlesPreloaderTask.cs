/*
 * Loads the snooker asset bundle from streaming assets through AssetBundlesRepository, then
 * completes; Progress stays 0 throughout.
 */
using System.Collections;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class AssetsBundlesPreloaderTask : AbstractPreloaderTask
  {
    [Inject]
    public AssetBundlesRepository AssetBundlesRepository { get; set; }

    public override float Progress
    {
      get { return 0; }
    }

    protected override IEnumerator TaskCoroutine()
    {
      string url = string.Empty;

      url = Application.streamingAssetsPath + "/AssetBundles/snooker";

      // Waits for the repository's load before completing.
      yield return this.AssetBundlesRepository.LoadByURL(url);

      yield return base.TaskCoroutine();
    }
  }
}
