/*
 * Serializable padding for four sides, with fields Left, Right, Top and Button, so Unity can save
 * it with a component.
 */
using System;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
	[Serializable]
	public struct Padding
	{
		public float Left;

		public float Right;

		public float Top;

		public float Button;
	}
}
