/*
 * Signals for game search results: success carries FindGameSuccessData, while searching and
 * failure carry no payload.
 */
using Assets.Scripts.Billiards.Modules.Lobby.Matching;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class FindGameSuccessSignal : Signal<FindGameSuccessData> {}
	public class FindGameSearchingSignal : Signal {}
	public class FindGameFailSignal : Signal {}
}
