/*
 * Carries call reasons for a Call in one of two forms, chosen by constructor: a cloned CallReason
 * list with a comment, or a TimeDependantCallReason list.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallReasonEventArgs : EventArgs
    {
        internal Call Call { get; private set; }

        public List<CallReason> CallReasons { get; private set; }

        internal string Comment { get; private set; }

        internal List<TimeDependantCallReason> TimeDependantCallReasons { get; private set; }

        internal CallReasonEventArgs(Call call, List<CallReason> callReasons, string comment)
        {
            Call = call;
            // Each reason is cloned into a new list, so handler edits do not reach the caller's
            // items; a null callReasons throws.
            CallReasons = new List<CallReason>();
            foreach (CallReason e in callReasons)
            {
                CallReasons.Add(e.Clone());
            }
            Comment = comment;
        }

        /// <summary>
        /// This form leaves CallReasons and Comment null and keeps the caller's list itself.
        /// </summary>
        internal CallReasonEventArgs(Call call, List<TimeDependantCallReason> timeDependantCallReasons)
        {
            Call = call;
            TimeDependantCallReasons = timeDependantCallReasons;
        }
    }
}
