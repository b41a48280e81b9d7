/*
 * Connection lifecycle signals pass an SgsService along with its status arguments, so one listener
 * can tell services apart through Identity. The issue signals carry only an ErrorTypes value, with
 * one signal for each service area.
 */
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.Modules.Lobby.ErrorWindow;
using Gamedesire.SGS.Events;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class SGSConnectedSignal : Signal<SgsService, ConnectionStatusArgs>{}
	public class SGSDisonnectedSignal : Signal<SgsService, ConnectionStatusArgs>{}
	public class SGSReconnectionBeginSignal : Signal<SgsService, ConnectionStatusArgs>{}
	public class SGSReconnectionSuccessSignal : Signal<SgsService, ConnectionStatusArgs>{}
	public class SGSReconnectionTimeoutSignal : Signal<SgsService, ConnectionStatusArgs>{}
    public class PlayerServiceConnectionIssueSignal : Signal<ErrorTypes> { }
    public class TableConnectionIssueSignal : Signal<ErrorTypes> { }
    public class CupConnectionIssueSignal : Signal<ErrorTypes> { }
			
}
