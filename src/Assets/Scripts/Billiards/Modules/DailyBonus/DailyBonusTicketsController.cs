/*
 * Prepares the row of day tickets. On Start it disables input, then gives each ticket its day
 * index from its position in DailyBonusTicketsList. Input is enabled again only when
 * DailyBonusZoomAnimationFinishedSignal fires.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
    using UnityEngine;

	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Common.Helpers;

	public class DailyBonusTicketsController : StrangeBehaviour
	{
        [Inject]
        public DailyBonusZoomAnimationFinishedSignal DailyBonusZoomAnimationFinishedSignal { get; set; }

        private DailyBonusInputController inputController;

		protected override void Start()
		{
			base.Start();

            this.DailyBonusZoomAnimationFinishedSignal.AddListener(this.OnDailyBonusTicketsZoomFinished);
			this.inputController = base.GetComponent<DailyBonusInputController>();
			// Input stays off until the zoom animation finishes.
			this.inputController.IsEnabled = false;

			// The order of this list defines the day index, so ticket i shows DailyBonusDays[i].
			var tickets = base.GetComponent<DailyBonusTicketsList>().Tickets;

			for (var i = 0; i < tickets.Count; i++)
			{
				// Each ticket object holds a GetContent component whose Content carries the
				// DailyBonusTicketController.
				var ticket = tickets[i].GetComponent<GetContent>().Content.GetComponent<DailyBonusTicketController>();
				ticket.Setup(i);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// The injected signal is checked for null before the listener is removed.
			if (this.DailyBonusZoomAnimationFinishedSignal != null)
			{
				this.DailyBonusZoomAnimationFinishedSignal.RemoveListener(this.OnDailyBonusTicketsZoomFinished);
			}
		}

		private void OnDailyBonusTicketsZoomFinished()
		{
			this.inputController.IsEnabled = true;
		}
    }
}
