/*
 * Rejoins a table from reconnect data. It shows a waiting window, then two seconds later sets the
 * app's game, real game type and stake, flags the connection as a reconnect and moves the state
 * machine to CONNECT_TO_TABLE. It then asks the player service for the opponent's profile and
 * stays retained until LoadedPlayerProfileSignal delivers a profile other than the local player's.
 * At that point it copies opponent, location, table config and match data into
 * TableConnectionModel and releases itself.
 */
using System.Diagnostics;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.Services.Player;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.PlayerProfile;
using Assets.Scripts.Common.Models;
using DG.Tweening;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    internal class ReconnectingToTableCommand : Command
    {
        [Inject]
        public ReconnectToTableVO ReconnectData { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public IPlayerService PlayerService { get; set; }

        [Inject]
        public LoadedPlayerProfileSignal LoadedPlayerProfileSignal { get; set; }

        [Inject]
        public PlayerGamestateModel GamestateModel { get; set; }

        [Inject]
        public TableConnectionModel TableConnectionModel { get; set; }
        
        [Inject]
        public ConfigModel ConfigModel { get; set; }

        [Inject]
        public AvatarCacheModel AvatarCacheModel { get; set; }

        [Inject]
        public ModalWindowConstructor ModalWindowConstructor { get; set; }

        [Inject]
        public IInjector IInjector { get; set; }

        [Inject]
        public ShowWaitingWindowSignal ShowWaitingWindowSignal { get; set; }

        public override void Execute()
        {
            ShowWaitingWindowSignal.Dispatch("IDS_CONNECTING_TO_TABLE");

            // The reconnect runs through a DOTween delayed call two seconds later, and the waiting
            // window stays up meanwhile.
            DOVirtual.DelayedCall(2f, () => { Reconnect(); });
        }

        private void Reconnect()
        {
            AppStateModel.CurrentGame = ReconnectData.gameType;
            AppStateModel.RealGameType = GameTypesHelper.ConvertToRealGameType(ReconnectData.gameType);
            // The table ID is stored as the current stake, and UpdatePlayerProfileModel later uses
            // it as the second key into the table configs.
            AppStateModel.CurrentStake = ReconnectData.tableID;
            TableConnectionModel.Reconnect = true;
            AppStateModel.FSM.ChangeState(AppTransitions.CONNECT_TO_TABLE);

            PlayerService.LoadPlayerProfile(ReconnectData.opponentId);
            LoadedPlayerProfileSignal.AddListener(UpdatePlayerProfileModel);

            // Holds the command alive until UpdatePlayerProfileModel calls Release after a usable
            // profile arrives.
            Retain();
        }

        private void UpdatePlayerProfileModel(PlayerProfileModel profile)
        {
            // The signal also carries the local player's own profile; that one is skipped and the
            // listener stays attached. Any other profile is used as the opponent's without
            // comparing it to opponentId.
            if (GamestateModel.PlayerSocialModel.ID == profile.UserID)
            {
                return;
            }

            // Detaching before filling the model means a later profile load cannot overwrite the
            // opponent data after the command is released.
            LoadedPlayerProfileSignal.RemoveListener(UpdatePlayerProfileModel);

            TableConnectionModel.OpponentUserID = ReconnectData.opponentId;
            TableConnectionModel.Location = ReconnectData.locationId;
            TableConnectionModel.GameType = AppStateModel.RealGameType;
            // Looked up by the current game type, then by the stake taken from tableID in
            // Reconnect; a missing entry at either level throws.
            TableConnectionModel.TableConfig =
                ConfigModel.TableConfigs[AppStateModel.CurrentGame.Value].TableConfigs[AppStateModel.CurrentStake];
            TableConnectionModel.OpponentAvatarTexture = AvatarCacheModel.GetAvatar(profile.UserID);
            // XP is read for the reconnect's own game type, not for the converted real game type
            // stored above.
            TableConnectionModel.OpponentXp =
                profile.gamesStatistics[ReconnectData.gameType].Xp;
            TableConnectionModel.OpponentCountry = profile.Country;
            TableConnectionModel.OpponentNick = profile.Nick;
            TableConnectionModel.MatchType = ReconnectData.matchType;

            Release();
        }
    }
}
