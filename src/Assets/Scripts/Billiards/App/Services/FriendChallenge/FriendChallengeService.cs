/*
 * Sends friend-challenge requests and registers reply signals for the invite, accept, cancel and
 * challenge messages. Each send method converts the game type to its string with GameTypesHelper
 * and builds a JSON payload holding that string and the opponent id. An invitation also carries
 * the friend's uid, avatar URL and name. Payloads are sent as the JSON's ToString text, under the
 * same message names the reply signals are registered for.
 */
namespace Assets.Scripts.Billiards.App.Services.FriendChallenge
{
    using System.Diagnostics.CodeAnalysis;

    using Assets.Scripts.Billiards.App.Helpers;
    using Assets.Scripts.Billiards.App.Models.PlayerModels;
    using Assets.Scripts.Billiards.App.Signals;

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class FriendChallengeService : IFriendChallengeService
    {
        [Inject]
        public IMessageHandler MessageHandler { get; set; }

        [Inject]
        public OnInviteOponentMessageSignal OnInviteOponent { get; set; }

        [Inject]
        public OnCancelInviteMessageSignal OnCancelInvite { get; set; }

        [Inject]
        public OnAcceptInviteMessageSignal OnAcceptInvite { get; set; }

        [Inject]
        public OnChallengeMessageSignal OnChallenge { get; set; }

        [PostConstruct]
        public void InitHandlers()
        {
            this.MessageHandler.AddMessageHandler(LogicMessage.INVITE_OPONENT, this.OnInviteOponent);
            this.MessageHandler.AddMessageHandler(LogicMessage.ACCEPT_INVITE, this.OnAcceptInvite);
            this.MessageHandler.AddMessageHandler(LogicMessage.CANCEL_INVITE, this.OnCancelInvite);
            // CHALLENGE is only received here; no method in this class sends it.
            this.MessageHandler.AddMessageHandler(LogicMessage.CHALLENGE, this.OnChallenge);
        }

        public void SendInvitation(FriendSocialModel friendModel, Models.GameTypes gameType)
        {
            var typeString = GameTypesHelper.GetTypeString(gameType);
            var data = new JSON();
            data.AddField("game_id", typeString);
            // The key spellings differ ("oponent_id" versus "opponent_uid"); keep them exactly as
            // written, because they are the field names in the payload.
            data.AddField("oponent_id", friendModel.ID);
            data.AddField("opponent_uid", friendModel.UID);
            data.AddField("opponent_img_url", friendModel.AvatarURL);
            data.AddField("opponent_name", friendModel.Nickname);
            this.MessageHandler.SendMessage(LogicMessage.INVITE_OPONENT, data.ToString());
        }

        /// <summary>
        /// Accept and cancel send only the game id and the opponent's numeric id.
        /// </summary>
        public void SendChallengeAcceptation(int userID, Models.GameTypes gameType)
        {
            var typeString = GameTypesHelper.GetTypeString(gameType);
            var data = new JSON();
            data.AddField("game_id", typeString);
            data.AddField("oponent_id", userID);
            this.MessageHandler.SendMessage(LogicMessage.ACCEPT_INVITE, data.ToString());
        }

        public void SendChallengeCancelation(int userID, Models.GameTypes gameType)
        {
            var typeString = GameTypesHelper.GetTypeString(gameType);
            var data = new JSON();
            data.AddField("game_id", typeString);
            data.AddField("oponent_id", userID);
            this.MessageHandler.SendMessage(LogicMessage.CANCEL_INVITE, data.ToString());
        }
    }
}
