/*
 * Table variants Table7, Table9 and Table11, plus a snooker variant of Table9.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum GameSubTypes
    {
        Table7,
        Table9,
        Table11,
        Table9Snooker
    }
}
