/*
 * Lists the places in the app where a purchase can start.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum PurchasePlaces
    {
        Shop,
        Quick_Offer,
        Player_Profile,
        Opponent_Profile,
    }
}
