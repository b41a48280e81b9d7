/*
 * Sends item requests: cue selection, trick use, and fetching, charging and awarding scratch
 * cards. It registers a reply signal under each of the five message names it sends. SelectCue and
 * GetScratchCard send small JSON payloads, namely the cue id or the scratch model's version. The
 * other three send an empty string.
 */
namespace Assets.Scripts.Billiards.App.Services.Item
{
    using System.Diagnostics.CodeAnalysis;

    using Assets.Scripts.Billiards.App.Signals;
    using Assets.Scripts.Billiards.Modules.Scratch;

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class ItemService : IItemService
    {
        [Inject]
        public OnSelectCueMessageSignal OnSelectCue { get; set; }

        [Inject]
        public OnTrickUsed OnTrickUsed { get; set; }

        [Inject]
        public OnGetScratchSignal OnGetScratchSignal { get; set; }

        [Inject]
        public IMessageHandler MessageHandler { get; set; }

        [Inject]
        public ScratchModel ScratchModel { get; set; }

        [Inject]
        public OnScratchcardChargedResponseSignal OnScratchcardCharged { get; set; }

        [Inject]
        public OnScratchcardAwardedResponseSignal ScratchAwardedResponse { get; set; }
        
        [PostConstruct]
        public void InitHandlers()
        {
            this.MessageHandler.AddMessageHandler(LogicMessage.SELECT_CUE, this.OnSelectCue);
            this.MessageHandler.AddMessageHandler(LogicMessage.USE_TRICK, this.OnTrickUsed);
            this.MessageHandler.AddMessageHandler(LogicMessage.GET_SCRATCH_CARD, this.OnGetScratchSignal);
            // The award and charged replies go to separate signals, matching the two request
            // methods below.
            this.MessageHandler.AddMessageHandler(LogicMessage.AWARD_SCRATCH_CARD_PRIZE, this.ScratchAwardedResponse);
            this.MessageHandler.AddMessageHandler(LogicMessage.SCRATCH_CARD_CHARGED, this.OnScratchcardCharged);
        }

        public void SelectCue(string id)
        {
            var message = new JSON();
            message.AddField("cue_id", id);
            this.MessageHandler.SendMessage(LogicMessage.SELECT_CUE, message.ToString());
        }

        public void UseTrick()
        {
            this.MessageHandler.SendMessage(LogicMessage.USE_TRICK, string.Empty);
        }
        
        public void GetScratchCard()
        {
            var message = new JSON();
            // The version is taken from ScratchModel each time the request is sent.
            message.AddField("version", this.ScratchModel.Version);
            this.MessageHandler.SendMessage(LogicMessage.GET_SCRATCH_CARD, message.ToString());
        }

        /// <summary>
        /// Only the message name is sent, with an empty payload.
        /// </summary>
        public void RequestScratchcardCharged()
        {
            this.MessageHandler.SendMessage(LogicMessage.SCRATCH_CARD_CHARGED, string.Empty);
        }

        public void RequestScratchcardAward()
        {
            this.MessageHandler.SendMessage(LogicMessage.AWARD_SCRATCH_CARD_PRIZE, string.Empty);
        }
    }
}
