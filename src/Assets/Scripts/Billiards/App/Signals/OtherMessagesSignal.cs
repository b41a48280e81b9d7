/*
 * Payload-free signals for the success and failure outcomes of the guest-to-Fb conversion.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class SucceedConvertGuestToFbSignal : Signal {}
	public class FailConvertGuestToFbSignal : Signal {}
}
