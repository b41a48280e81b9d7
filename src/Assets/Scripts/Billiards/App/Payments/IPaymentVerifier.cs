/*
 * Verifies Unity IAP products: Initialize receives the store controller and extensions, and Verify
 * checks one product with the controller.
 */
using UnityEngine.Purchasing;

namespace Assets.Scripts.Billiards.App.Payments
{
	public interface IPaymentVerifier
	{
		void Initialize(IStoreController controller, IExtensionProvider extensions);

		bool Verify(IStoreController controller, Product product);
	}
}
