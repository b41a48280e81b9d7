/*
 * Keeps two images in step with the Toggle on the same object, showing ActiveImage when it is on
 * and InactiveImage when it is off. Start finds the Toggle, subscribes OnChangeValue to its
 * changes and applies the current state once, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class ReplaceImageOnToggle : MonoBehaviour
  {
    [SerializeField]
    private Image InactiveImage;

    [SerializeField]
    private Image ActiveImage;

    private Toggle Toggle;

    public void Start()
    {
      this.Toggle = base.GetComponent<Toggle>();

      if (this.Toggle)
      {
        this.Toggle.onValueChanged.AddListener(this.OnChangeValue);
        // Applies the starting state now, because onValueChanged fires only on later changes.
        this.OnChangeValue(this.Toggle.isOn);
      }
    }

    public void OnDestroy()
    {
      if (this.Toggle)
      {
        this.Toggle.onValueChanged.RemoveListener(this.OnChangeValue);
      }
    }

    public void OnChangeValue(bool active)
    {
      if (active)
      {
        this.InactiveImage.enabled = false;
        this.ActiveImage.enabled = true;
      }
      else
      {
        this.InactiveImage.enabled = true;
        this.ActiveImage.enabled = false;
      }
    }
  }
}
