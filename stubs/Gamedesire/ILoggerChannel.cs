// Stand-in for the SGS client's logger channel interface.
namespace Gamedesire.SGS.Applogic
{
    public interface ILoggerChannel
    {
        void Print(string msg);
    }
}
