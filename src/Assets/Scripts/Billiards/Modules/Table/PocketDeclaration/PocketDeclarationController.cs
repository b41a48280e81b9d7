/*
 * Links one pocket's marker and hit area to the shared declaration model. While the model asks for
 * a hole to be selected, the marker pulses and a click sends this pocket's ID to the table
 * service. Once selection ends, the marker stays lit only if its ID matches the selected hole.
 * Subscriptions are made in StartAfterPool and removed in OnReturnToPool.
 */
using Assets.Scripts.Common.Helpers;

using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Services;

using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.PocketDeclaration
{
	class PocketDeclarationController : StrangeBehaviour, IPoolableBehaviour
	{
		[SerializeField]
		private PocketDeclarationMarker marker;

		[SerializeField]
		private HitAreaController hitArea;

		[Inject]
		public TableService TableService { get; set; }

		[Inject]
		public PocketDeclarationModel PocketDeclarationModel { get; set; }

		public void StartAfterPool()
		{
			PocketDeclarationModel.SelectHole.ValueChanged += OnSelectHoleChanged;
			PocketDeclarationModel.SelectedHoleID.ValueChanged += OnSelectedHoleIDChanged;

			hitArea.MouseDown += OnClick;
		}
		
		public void OnReturnToPool()
		{
			PocketDeclarationModel.SelectHole.ValueChanged -= OnSelectHoleChanged;
			PocketDeclarationModel.SelectedHoleID.ValueChanged -= OnSelectedHoleIDChanged;

			hitArea.MouseDown -= OnClick;
		}

		private void OnSelectHoleChanged()
		{
			if(PocketDeclarationModel.SelectHole.Value)
			{
				marker.ActiveSelectMark();
			}
			else
			{
				marker.DeactivateMark();
			}
		}

		private void OnSelectedHoleIDChanged()
		{
			// The selected hole is shown only once selection mode is off; ID changes during
			// selection are ignored here.
			if(!PocketDeclarationModel.SelectHole.Value)
			{
				marker.ActiveSelectedMark(PocketDeclarationModel.SelectedHoleID.Value);
			}
		}

		public void OnClick()
		{
			if(PocketDeclarationModel.SelectHole)
			{
				TableService.SendSelectHole(marker.ID);
			}
		}
	}
}
