/*
 * Success callback for an app request, given its request id and the list of recipients.
 */
using System.Collections.Generic;

namespace Soomla.Profile {

	public delegate void AppRequestSuccess(string requestId, List<string> recipients);
}
