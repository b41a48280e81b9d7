/*
 * Friends currently playing, keyed by an int ID.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerFriendsModel
    {
        public Dictionary<int, FriendSocialModel> PlayingFriends = new Dictionary<int, FriendSocialModel>();
    }
}
