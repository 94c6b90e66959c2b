/*
 * Change notice that carries no data; raising it is itself the signal.
 */
using System;

namespace SnapPlusV2.Events
{
    public class MrtnDataChangedEventArgs : EventArgs
    {
        public MrtnDataChangedEventArgs()
        {
        }
    }
}
