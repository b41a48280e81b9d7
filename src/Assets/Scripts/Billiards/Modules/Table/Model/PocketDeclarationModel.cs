/*
 * Notifiable hole-choosing state, with selection starting off and the selected hole id starting at
 * -1.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class PocketDeclarationModel
    {
        public NotifiableValue<bool> SelectHole = new NotifiableValue<bool>(false);

        public NotifiableValue<int> SelectedHoleID = new NotifiableValue<int>(-1);
    }
}
