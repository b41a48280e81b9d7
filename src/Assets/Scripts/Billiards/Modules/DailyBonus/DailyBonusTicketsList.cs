/*
 * Holds the ticket objects in inspector order; the list index is the day index that other
 * components use.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
    using System.Collections.Generic;
    using UnityEngine;

	public class DailyBonusTicketsList : MonoBehaviour
	{
		[SerializeField]
		private List<GameObject> tickets;

		public List<GameObject> Tickets
		{
			get
			{
				return this.tickets;
			}
		}
	}
}
