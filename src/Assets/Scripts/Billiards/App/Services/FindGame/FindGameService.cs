/*
 * Handles matchmaking requests and registers reply signals for the find-game, game-ended and
 * game-cancelled messages. FindGame builds a JSON payload from the game id, the current stake in
 * the app state model and the player's social details, and sends it as text. The find-game handler
 * is removed when the lobby-close signal fires; the other two stay registered.
 */
namespace Assets.Scripts.Billiards.App.Services.FindGame
{
    using System.Diagnostics.CodeAnalysis;

    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.App.Models.PlayerModels;
    using Assets.Scripts.Billiards.App.Signals;
    using Assets.Scripts.Billiards.Modules.Lobby;

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class FindGameService : IFindGameService
    {
        [Inject]
        public OnFindGameMessageSignal OnFindGame { get; set; }

        [Inject]
        public OnGameCanceledMessageSignal OnGameCancelledSignal { get; set; }

        [Inject]
        public LobbyCloseSignal OnLobbyCloseSignal { get; set; }

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public IMessageHandler MessageHandler { get; set; }

        [Inject]
        public OnGameEndedSignal OnGameEnded { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [PostConstruct]
        public void InitHandlers()
        {
            this.MessageHandler.AddMessageHandler(LogicMessage.FIND_GAME, this.OnFindGame);
            this.MessageHandler.AddMessageHandler(LogicMessage.GAME_ENDED, this.OnGameEnded);
            this.MessageHandler.AddMessageHandler(LogicMessage.GAME_CANCELED, this.OnGameCancelledSignal);
            // AddOnce drops the listener after the first dispatch, so OnClose runs at most once
            // per service instance.
            this.OnLobbyCloseSignal.AddOnce(this.OnClose);
        }

        private void OnClose()
        {
            this.MessageHandler.RemoveMessageHandler(LogicMessage.FIND_GAME);
        }

        public void FindGame(string gameId)
        {
            // The current stake is passed as the table id.
            var data = this.GenerateFindGameData(gameId, this.AppStateModel.CurrentStake);
            this.MessageHandler.SendMessage(LogicMessage.FIND_GAME, data.Print(false));
        }

        private JSON GenerateFindGameData(string gameId, int tableID)
        {
            var findGameData = new JSON();
            findGameData.AddField("game_id", gameId);
            findGameData.AddField("table_id", tableID);
            findGameData.AddField("img_url", this.PlayerGamestateModel.PlayerSocialModel.AvatarURL);
            findGameData.AddField("user_name", this.PlayerGamestateModel.PlayerSocialModel.Nickname);
            findGameData.AddField("country", this.PlayerGamestateModel.PlayerSocialModel.Country);
            // keep_alive is always sent as true.
            findGameData.AddField("keep_alive", true);
            return findGameData;
        }

        /// <summary>
        /// Sends only the message name, with an empty payload.
        /// </summary>
        public void FindGameExit()
        {
            this.MessageHandler.SendMessage(LogicMessage.FIND_GAME_EXIT, string.Empty);
        }
    }
}
