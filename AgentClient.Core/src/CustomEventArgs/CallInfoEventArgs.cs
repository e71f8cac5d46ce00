/*
 * Passes TAPI call information to handlers: a LINECALLINFOSTATE value saying which information
 * changed, and the LINECALLINFO data itself. Both are fixed at construction.
 */
using System;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallInfoEventArgs : EventArgs
    {
        private readonly LINECALLINFOSTATE infoState;
        private readonly LINECALLINFO callInfo;

        public CallInfoEventArgs(LINECALLINFOSTATE infoState, LINECALLINFO callInfo)
        {
            this.infoState = infoState;
            this.callInfo = callInfo;
        }

        public LINECALLINFOSTATE InfoState
        {
            get {
                return infoState;
            }
        }

        public LINECALLINFO CallInfo
        {
            get {
                return callInfo;
            }
        }
    }
}
