/*
 * Four parameterless pointer callbacks: up, up outside, down and drag.
 */
namespace Assets.Scripts.Common.Helpers {
	public interface IInputable
	{
		void MouseUp();
		void MouseUpOutside();
		void MouseDown();
		void MouseDrag();
	}

}
