/*
 * Invite success callback with a request id and the list of invited ids.
 */
using System.Collections.Generic;

namespace Soomla.Profile {

	public delegate void InviteSuccess(string requestId, List<string> invitedIds);
}
