/*
 * Scrolls the Image material's main texture horizontally from offset 0 to 240 over 120 seconds, 2
 * units per second, and kills the tween on destroy.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Preloader
{
  public class ProgressBarBackgroundScroller : MonoBehaviour
  {
    private Material material;

    protected void Start()
    {
      this.material = GetComponent<Image>().material;
      this.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0.0f));
      
      this.material.DOOffset(new Vector2(240.0f, 0.0f), 120.0f);
    }

    public void OnDestroy()
    {
      if (this.material != null)
      {
        this.material.DOKill();
      }
      
    }
  }
}
