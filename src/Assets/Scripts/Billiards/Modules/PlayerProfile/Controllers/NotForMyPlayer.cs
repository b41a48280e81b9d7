/*
 * Shows this object only when the opened profile's id differs from the viewer's own id.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class NotForMyPlayer : MonoBehaviour
  {
    public void OnOpenProfile(int userId, int myId)
    {
      this.gameObject.SetActive(userId != myId);
    }
  }
}
