/*
 * Sprite-based mark on one pocket, driven by a pulser. The select mark turns the sprites on and
 * plays the pulse, repeat calls reset the pulser, and deactivation stops and hides it. isActive
 * tracks whether the mark is shown, so repeated deactivation does nothing. The pocket ID component
 * is looked up in StartAfterPool, which has to run before ID or ActiveSelectedMark are used.
 */
using Assets.Scripts.Common.Helpers;

using Assets.Scripts.Billiards.Modules.Table.Model;

using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.PocketDeclaration
{
	class PocketDeclarationMarker : StrangeBehaviour, IPoolableBehaviour
	{
		[SerializeField]
		private Pulser marker;

		private PocketID pocketID;
		private bool isActive;

		public void StartAfterPool()
		{
			SetVisibilityOn(false);
			pocketID = GetComponent<PocketID>();
		}
		
		public void OnReturnToPool()
		{
			DeactivateMark();
		}
		
		public void ActiveSelectMark()
		{
			if(!isActive)
			{
				isActive = true;
				SetVisibilityOn(true);
				marker.Play();
			}
			else
			{
				marker.Reset();
			}
		}

		/// <summary>
		/// Lights the mark only if its pocket ID equals holeID; otherwise the mark is switched off.
		/// </summary>
		public void ActiveSelectedMark(int holeID)
		{
			if(holeID == pocketID.Id)
			{
				ActiveSelectMark();
			}
			else
			{
				DeactivateMark();
			}
		}

		public void DeactivateMark()
		{
			if(isActive)
			{
				isActive = false;
				marker.Stop();
				SetVisibilityOn(false);
			}
		}

		public int ID
		{
			get
			{
				return pocketID.Id;
			}
		}
		
		private void SetVisibilityOn(bool value)
		{
			SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();

			foreach(SpriteRenderer renderer in renderers)
			{
				renderer.enabled = value;
			}
		}
	}
}
