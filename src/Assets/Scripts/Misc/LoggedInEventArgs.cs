/*
 * Event data carrying one boolean login result, set by the constructor.
 */
using System;

namespace Assets.Scripts.Misc
{
    public class LoggedInEventArgs : EventArgs
    {
        public bool LoggedInStatus;

        public LoggedInEventArgs(bool status)
        {
            LoggedInStatus = status;
        }
    }
}
