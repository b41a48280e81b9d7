/*
 * A plain data bag that holds an event id and two settable boolean flags.
 */
namespace Assets.Scripts.Billiards.Modules.Table.SignalsData
{
    public class SnookerFaulSignalData
    {
        public int EventID { get; set; }

        public bool FreeBall { get; set; }

        public bool RepeatShotLocked { get; set; }
    }
}
