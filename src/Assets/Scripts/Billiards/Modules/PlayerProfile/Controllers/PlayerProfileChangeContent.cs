/*
 * Toggles between a loading indicator and the profile content. PrepareLoading shows the loader and
 * hides the content, and every LoadedPlayerProfileSignal dispatch reverses that.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class PlayerProfileChangeContent : StrangeBehaviour
  {
    [SerializeField]
    private GameObject loading;

    [SerializeField]
    private GameObject content;

    [Inject]
    public LoadedPlayerProfileSignal LoadedPlayerProfileSignal { get; set; }

    protected override void Start()
    {
      base.Start();
      this.LoadedPlayerProfileSignal.AddListener(this.OnProfileLoaded);
    }

    protected override void OnDestroy()
    {
      // The listener is removed only when the behaviour registered with its context, which is
      // where the injected signal comes from.
      if (this.registeredWithContext)
      {
        this.LoadedPlayerProfileSignal.RemoveListener(this.OnProfileLoaded);
      }

      base.OnDestroy();
    }

    public void PrepareLoading()
    {
      this.loading.SetActive(true);
      this.content.SetActive(false);
    }

    /// <summary>
    /// The loaded profile is ignored, because only its arrival matters here.
    /// </summary>
    private void OnProfileLoaded(PlayerProfileModel profile)
    {
      this.loading.SetActive(false);
      this.content.SetActive(true);
    }
  }
}
