/*
 * The local player's identity, avatar URL and country.
 */
namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerSocialModel
    {
        public int ID { get; set; }
        public string UID { get; set; }
        public string Nickname { get; set; }
        public string AvatarURL { get; set; }
        public string Country { get; set; }
    }
}
