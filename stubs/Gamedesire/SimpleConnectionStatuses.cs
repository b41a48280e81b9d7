// Stand-in for the SGS client's simple (connected or not) connection status.
namespace Gamedesire.SGS.Applogic
{
    public enum SimpleConnectionStatuses
    {
        Disconnected,
        Connected
    }
}
