// Stand-in for the SGS client's connection event arguments.
using System;

namespace Gamedesire.SGS.Events
{
    public class ConnectionStatusArgs : EventArgs
    {
    }
}
