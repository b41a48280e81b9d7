// Stand-in for the SGS client's connection status.
namespace Gamedesire.SGS.Applogic
{
    public enum ConnectionStatuses
    {
        Disconnected,
        Connected
    }
}
