/*
 * Re-raises Unity's OnMouseDown for this object's collider as a plain event, and does nothing when
 * no listener is attached.
 */
using Assets.Scripts.Common.Helpers;
using System;

using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.PocketDeclaration
{
	public class HitAreaController : MonoBehaviour
	{
		public event Action MouseDown;
		
		public void OnMouseDown()
		{
			if(MouseDown != null)
			{
				MouseDown();
			}
		}
	}
}
