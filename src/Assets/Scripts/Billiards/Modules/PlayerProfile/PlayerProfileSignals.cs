/*
 * Opens the player profile window for a given user and tab, and declares the signals that trigger
 * it and report loaded profiles. Execute activates the injected profile object and resolves the
 * game type. It then prepares the content, hands the viewer and target IDs to the model
 * controller, shows the window, and tells each NotForMyPlayer controller whose profile is being
 * opened. Last, it requests the profile data through the player service.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using Assets.Scripts.Billiards.App.Services.Player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile
{
  public class OpenPlayerProfileCommand : Command
  {
    [Inject]
    public int UserID { get; set; }

    [Inject]
    public PROFIL_TAB_TYPE Tab { get; set; }

    [Inject]
    public IPlayerService PlayerService { get; set; }

    [Inject]
    public ShowWindowSignal ShowWindowSignal { get; set; }

    [Inject]
    public PlayerGamestateModel playerGamestateModel { get; set; }

    [Inject]
    public AppStateModel StateModel { get; set; }

    [Inject("PlayerProfile")]
    public GameObject playerProfileObject { get; set; }

    public override void Execute()
    {
      this.playerProfileObject.SetActive(true);

      // With no current game set, the profile opens on Billiard8.
      GameTypes currentGame = this.StateModel.CurrentGame.HasValue ? this.StateModel.CurrentGame.Value : GameTypes.Billiard8;

      this.playerProfileObject.GetComponentInChildren<PlayerProfileChangeContent>().PrepareLoading();
      // The first ID is the viewing player's own and the second is the profile being opened, so
      // the two match when players open their own profile.
      this.playerProfileObject.GetComponentInChildren<PlayerProfileModelController>().SetUsersID(this.playerGamestateModel.PlayerSocialModel.ID, UserID, Tab, currentGame);
      this.ShowWindowSignal.Dispatch(new WindowContentVO(this.playerProfileObject, true, Window.PLAYER_PROFILE, false));

      // Passing true also reaches inactive children, so hidden controllers still learn whose
      // profile is shown.
      foreach (NotForMyPlayer controller in this.playerProfileObject.GetComponentsInChildren<NotForMyPlayer>(true))
      {
        controller.OnOpenProfile(UserID, this.playerGamestateModel.PlayerSocialModel.ID);
      }

      // The viewer's own profile is always requested.
      this.PlayerService.LoadPlayerProfile(playerGamestateModel.PlayerSocialModel.ID);

      // The target is loaded a second time only when it is someone else, so opening one's own
      // profile sends a single request.
      if (UserID != this.playerGamestateModel.PlayerSocialModel.ID)
      {
        this.PlayerService.LoadPlayerProfile(UserID);
      }
    }
  }

  public class OpenPlayerProfileSignal : Signal<int, PROFIL_TAB_TYPE>
  {
  }

  public class LoadedPlayerProfileSignal : Signal<PlayerProfileModel>
  {
  }

  public class OpenMyCuesInPlayerProfileSignal : Signal
  {
  }

}
