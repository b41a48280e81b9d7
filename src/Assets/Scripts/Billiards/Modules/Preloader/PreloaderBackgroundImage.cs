/*
 * Fades the attached Image to transparent white over one second when HidePreloaderImageSignal
 * fires. OnDestroy stops any fade still running and removes the listener.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Preloader
{
  public class PreloaderBackgroundImage : StrangeBehaviour
  {
    private Image image;

	  protected override void Start ()
    {
      base.Start();
      this.HidePreloader.AddListener(this.Hide);
      this.image = GetComponent<Image>();
    }

    private void Hide()
    {
      this.image.DOColor(new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.0f);
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
      // Passing false kills the tween without jumping it to its end colour.
      DOTween.Kill(this.image, false);
      this.HidePreloader.RemoveListener(this.Hide);
    }

    [Inject]
    public HidePreloaderImageSignal HidePreloader {get; set;}
	
   
  }
}
