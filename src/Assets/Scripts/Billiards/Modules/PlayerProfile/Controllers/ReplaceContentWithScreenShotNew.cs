/*
 * Freezes the view: it copies the whole current screen into a new texture and shows it in the
 * RawImage. It then hides the live content object, and Apply uploads the read pixels so they can
 * be displayed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class ReplaceContentWithScreenShotNew : MonoBehaviour
  {
    [SerializeField]
    private GameObject content;

    [SerializeField]
    private RawImage screenShot;

    public void ReplaceContent()
    {
      var texture = new Texture2D(Screen.width, Screen.height);
      texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
      texture.Apply();
      this.screenShot.texture = texture;
      this.screenShot.gameObject.SetActive(true);
      this.content.SetActive(false);
    }
  }
}
