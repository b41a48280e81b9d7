/*
 * Holds a single number, the prize for a player's first match.
 */
namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class ExtrasModel
    {
        public int FirstMatchPrize { get; set; }
    }
}
