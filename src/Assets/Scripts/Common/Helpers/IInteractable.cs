/*
 * Internal contract for a readable and writable Interactable flag.
 */
namespace Assets.Scripts.Common.Helpers {

	internal interface IInteractable {

		bool Interactable { set; get; }
	}

}
