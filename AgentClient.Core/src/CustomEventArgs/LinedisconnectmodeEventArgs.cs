/*
 * Carries a TAPI LINEDISCONNECTMODE value, which gives the reason a call was disconnected, to
 * handlers; the value is copied in once and is read-only.
 */
using System;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.CustomEventArgs
{
    public class LinedisconnectmodeEventArgs : EventArgs
    {
        private readonly LINEDISCONNECTMODE linedisconnectmode;

        public LinedisconnectmodeEventArgs(LINEDISCONNECTMODE linedisconnectmode)
        {
            this.linedisconnectmode = linedisconnectmode;
        }

        public LINEDISCONNECTMODE Linedisconnectmode
        {
            get {
                return linedisconnectmode;
            }
        }
    }
}
