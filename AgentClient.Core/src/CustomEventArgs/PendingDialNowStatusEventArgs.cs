/*
 * Passes the call-again handle and validity of a pending dial-now status response to event
 * handlers.
 */
using System;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.CustomEventArgs
{
    public class PendingDialNowStatusEventArgs : EventArgs
    {
        private readonly PendingDialNowStatusResponse response;


        public PendingDialNowStatusEventArgs(PendingDialNowStatusResponse response)
        {
            this.response = response;
        }

        /// <summary>
        /// Both properties read through the held response on each access, so a null response throws
        /// only when a property is read, not at construction.
        /// </summary>
        public string CallAgainHandle
        {
            get
            {
                return this.response.CallAgainHandle;
            }
        }

        public bool IsValid
        {
            get
            {
                return this.response.IsValid;
            }
        }
    }
}
