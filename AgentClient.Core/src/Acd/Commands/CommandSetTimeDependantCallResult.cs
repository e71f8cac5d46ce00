/*
 * Sends the time-based qualification of a call (AcdCallResultQualificationRequest). The parameter
 * holds the call identifiers and connect time, then one entry per reason with its start, duration,
 * reason tree node and optional text fields. Each nesting level uses its own separator: S[1] for
 * top-level fields, S[2] between reasons, S[3] inside a reason, and S[4] and S[5] inside text
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.TextModules;
using AgentClient.Core.Acd.CallControl;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandSetTimeDependantCallResult : AcdCommand
    {
        private readonly Call call;
        private readonly List<TimeDependantCallReason> timeDependantCallReasons;
        /// <summary>
        /// Every time value is whole seconds from this epoch; its Kind is unspecified, so the
        /// subtraction uses the raw clock values with no time-zone conversion.
        /// </summary>
        private readonly DateTime dateUnix = new DateTime(1970, 1, 1);

        internal CommandSetTimeDependantCallResult(GetId agentId, Call call, List<TimeDependantCallReason> timeDependantCallReasons)
            : base(PowerMessageId.AcdCallResultQualificationRequest, agentId)
        {
            this.call = call;
            this.timeDependantCallReasons = timeDependantCallReasons;
        }

        protected override string CommandParameter
        {
            get
            {
                // Reading the parameter has a side effect: a call with no recorded connect time
                // gets the current local time stamped on it, and later reads see that value.
                if (call.ConnectedAt == DateTime.MinValue)
                    call.ConnectedAt = DateTime.Now;
                // Math.Round uses banker's rounding by default, so 150.5 seconds becomes 150 and
                // 151.5 becomes 152.
                double unixStartTime = (call.ConnectedAt - dateUnix).TotalSeconds;
                string command = OutgoingMessage.Convert(call.CallInformation.AgentCallId) + PowerMessage.S[1].ToString() +
                                 OutgoingMessage.Convert(call.CallId) + PowerMessage.S[1].ToString() +
                                 OutgoingMessage.Convert(call.CallInformation.GroupId) + PowerMessage.S[1].ToString() +
                                 OutgoingMessage.Convert(Math.Round(unixStartTime, 0)) + PowerMessage.S[1].ToString() +
                                 CreateJoinedResultString();

                return command;
            }
        }

        private string CreateJoinedResultString()
        {
            string results = string.Empty;

            // With no reasons the reason section is empty, but the S[1] before it is still
            // written.
            if (timeDependantCallReasons == null)
                return results.Length > 0 ? results.Substring(0, results.Length - 1) : results;

            // Each entry is start S[3] duration S[3] node, then its text fields, then S[2]; the
            // final character is cut off afterwards so the list does not end in that S[2].
            foreach (TimeDependantCallReason reason in timeDependantCallReasons)
            {
                double unixStartTime = (reason.StartTimeSpan - dateUnix).TotalSeconds;
                results += OutgoingMessage.Convert(Math.Round(unixStartTime, 0)) + PowerMessage.S[3].ToString() +
                            OutgoingMessage.Convert(Math.Round(reason.Duration, 0)) + PowerMessage.S[3].ToString() +
                            AddCallReason(reason.CallReason) +
                            AddGroupFields(reason) +
                            PowerMessage.S[2].ToString();
            }
            return results.Length > 0 ? results.Substring(0, results.Length - 1) : results;
        }

        private static object AddCallReason(TreeCallReason callReason)
        {
            // Writes the node as knot id, knot code, leaf id and leaf code, each converted and
            // joined by S[4].
            string parameterString = OutgoingMessage.Convert(callReason.KnotId) + PowerMessage.S[4].ToString() +
                                      OutgoingMessage.Convert(callReason.KnotCode) + PowerMessage.S[4].ToString() +
                                      OutgoingMessage.Convert(callReason.LeafId) + PowerMessage.S[4].ToString() +
                                      OutgoingMessage.Convert(callReason.LeafCode);
            return parameterString;
        }

        private static object AddGroupFields(TimeDependantCallReason reason)
        {
            string groupFields = string.Empty;

            // Each field becomes key S[5] value S[4], and only the key is converted. The trailing
            // S[4] is trimmed and S[3] is prepended, so the fields form one more section; with no
            // fields nothing is added.
            foreach (var callReasonTextField in reason.CallReasonTextFields)
            {
                groupFields += OutgoingMessage.Convert(callReasonTextField.Key) + PowerMessage.S[5].ToString() +
                               callReasonTextField.Value + PowerMessage.S[4].ToString();
            }
            if (groupFields.Length <= 0)
                return groupFields;

            groupFields = groupFields.Substring(0, groupFields.Length - 1);
            groupFields = PowerMessage.S[3].ToString() + groupFields;

            return groupFields;
        }
    }
}
