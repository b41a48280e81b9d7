/*
 * Tracks whether the open profile belongs to the viewer and which game type it shows. SetUsersID
 * records both, turns on the requested tab's toggle and pushes the type to the switcher. After
 * that, switcher changes reach GameType through the event subscribed in Awake and removed in
 * OnDestroy.
 */
using Assets.Scripts.Billiards.App.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers
{
  public class PlayerProfileModelController : MonoBehaviour
  {
    [SerializeField]
    private Toggle[] tabs;

    [SerializeField]
    private ProfileGameSwitcher gameSwitcher;

    public bool IsMyProfile { get; private set; }

    public GameTypes GameType { get; private set; }

    private void Awake()
    {
      this.gameSwitcher.GameTypeChanged += this.onGameTypeChanged;
    }

    private void OnDestroy()
    {
      this.gameSwitcher.GameTypeChanged -= this.onGameTypeChanged;
    }

    private void onGameTypeChanged(GameTypes gameType)
    {
      this.GameType = gameType;
    }

    public void SetUsersID(int myId, int userId, PROFIL_TAB_TYPE tab, GameTypes gameType)
    {
      this.IsMyProfile = myId == userId;
      this.GameType = gameType;
      // The tab enum value is used directly as an index, so the order of tabs must match the
      // enum's values.
      this.tabs[(int)tab].isOn = true;
      this.gameSwitcher.SetGameType(gameType);
    }
  }
}
