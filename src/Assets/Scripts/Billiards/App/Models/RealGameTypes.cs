/*
 * Lists all table variants, numbered 0 to 6; Undefined sits apart at -1.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum RealGameTypes
    {
        Billiard8,
        Billiard8UK,
        Billiard9,
        Billiard14,
        Snooker,
        SnookerExpert,
        Sinuca,
        Undefined = -1
    }
}
