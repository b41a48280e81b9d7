/*
 * Asks the server for a rematch by sending the rematch message, with the unformatted text of a new
 * JSON value that has no fields as its body.
 */
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Services.RematchService
{
    public class RematchService : IRematchService
    {
        [Inject]
        public IMessageHandler MessageHandler{ get; set; }

        public void Rematch()
        {
            MessageHandler.SendMessage("rematch", new JSON().Print(false));
        }
    }
}
