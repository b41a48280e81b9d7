/*
 * Exposes the inherited screenshot swap under a lower-case method name.
 */
namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class PlayerProfileReplaceContent : ReplaceContentWithScreenShotNew
  {
    public void replaceContent()
    {
      this.ReplaceContent();
    }
  }
}
