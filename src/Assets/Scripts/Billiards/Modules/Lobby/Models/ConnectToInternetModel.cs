/*
 * Exposes internet reachability as a notifiable bool. The value is seeded once from Unity's
 * reachability state when the model is built.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Models
{
    public class ConnectToInternetModel
    {
        public NotifiableValue<bool> CanConnectToInternet { get; private set; } = new NotifiableValue<bool>(Application.internetReachability != NetworkReachability.NotReachable);
    }
}
