/*
 * Holds this pocket's ID, which stays -1 unless set in the inspector.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Table.PocketDeclaration
{
	class PocketID : StrangeBehaviour
	{
		public int Id = -1;
	}
}
