/*
 * Copies the fields of an AcdPhantomCallState into read-only values when the args are built.
 * Reassigning the source's properties later does not change what handlers see. A null source gets
 * fixed defaults instead of causing an exception.
 */
using System;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class AcdPhantomCallStateEventArgs : EventArgs
    {
        private readonly string consultedAgentName;
        private readonly string consultedGroupName;
        private readonly string consultedNumber;
        private readonly PhantomCallStateInfo phantomCallStateInfo;
        private readonly int waitingPosition;
        private readonly int waitingTime;

        public AcdPhantomCallStateEventArgs(AcdPhantomCallState phantomCallState)
        {
            // With no state given, every field gets a default: empty strings, PhantomCallNone, a
            // waiting position of 1 and a waiting time of 0. Handlers therefore need no null
            // checks on the strings.
            if (phantomCallState != null)
            {
                // Each value is read from the source exactly once, here.
                consultedAgentName = phantomCallState.ConsultedAgentName;
                consultedGroupName = phantomCallState.ConsultedGroupName;
                consultedNumber = phantomCallState.ConsultedNumber;
                phantomCallStateInfo = phantomCallState.PhantomCallStateInfo;
                waitingPosition = phantomCallState.WaitingPosition;
                waitingTime = phantomCallState.WaitingTime;
            }
            else
            {
                consultedAgentName = string.Empty;
                consultedGroupName = string.Empty;
                consultedNumber = string.Empty;
                phantomCallStateInfo = PhantomCallStateInfo.PhantomCallNone;
                // The fallback waiting position is 1 rather than 0, while the waiting time falls
                // back to 0; handlers comparing against these values see them whenever no state
                // was supplied.
                waitingPosition = 1;
                waitingTime = 0;
            }
        }

        public string ConsultedAgentName
        {
            get {
                return consultedAgentName;
            }
        }

        public string ConsultedGroupName
        {
            get {
                return consultedGroupName;
            }
        }

        public string ConsultedNumber
        {
            get {
                return consultedNumber;
            }
        }

        public PhantomCallStateInfo PhantomCallStateInfo
        {
            get {
                return phantomCallStateInfo;
            }
        }

        public int WaitingPosition
        {
            get {
                return waitingPosition;
            }
        }

        public int WaitingTime
        {
            get {
                return waitingTime;
            }
        }
    }
}
