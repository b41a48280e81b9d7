/*
 * Holds the current table state in one settable property.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class StateInTable
    {
        public TableStates TableState { get; set; }
    }
}
