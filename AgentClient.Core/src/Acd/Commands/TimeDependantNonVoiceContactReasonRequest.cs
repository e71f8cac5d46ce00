/*
 * Sends the time-based contact reasons of a non-voice UMS message, using the same layout as the
 * call qualification request. The parameter holds the message identifiers and processing start
 * time, then one entry per reason with start, duration, reason node and optional text fields.
 * Times are whole seconds from dateUnix, with no time-zone conversion.
 */
using System;
using System.Collections.Generic;

using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Acd.Ums;

namespace AgentClient.Core.Acd.Commands
{
    internal class TimeDependantNonVoiceContactReasonRequest : AcdCommand
    {
        private readonly UmsInboundMessage umsMessage;
        private readonly List<TimeDependantCallReason> timeDependantCallReasons;
        private readonly DateTime dateUnix = new DateTime(1970, 1, 1);

        public TimeDependantNonVoiceContactReasonRequest(GetId agentId, UmsInboundMessage message, List<TimeDependantCallReason> timeDependantCallReasons)
            : base(PowerMessageId.TimeDependantNonVoiceContactReasonRequest, agentId)
        {
            this.umsMessage = message;
            this.timeDependantCallReasons = timeDependantCallReasons;
        }

        protected override string CommandParameter
        {
            get
            {
                // The processing start time is used as it is; if it is DateTime.MinValue, the
                // seconds come out negative.
                double unixStartTime = (umsMessage.StartDataSetProcessingTime - dateUnix).TotalSeconds;
                // The message id fills both of the first two fields, where the call version of
                // this request puts the agent call id and the call id.
                string command = OutgoingMessage.Convert(this.umsMessage.UmsMessageId) + PowerMessage.S[1].ToString() +
                                 OutgoingMessage.Convert(this.umsMessage.UmsMessageId) + PowerMessage.S[1].ToString() + //AgentCallId Same as UmsMessageId
                                 OutgoingMessage.Convert(this.umsMessage.GroupId) + PowerMessage.S[1].ToString() +
                                 OutgoingMessage.Convert(Math.Round(unixStartTime, 0)) + PowerMessage.S[1].ToString() +
                                 CreateJoinedResultString();

                return command;
            }
        }

        private string CreateJoinedResultString()
        {
            string results = string.Empty;

            // With no reasons the last field is empty, but the S[1] before it remains.
            if (timeDependantCallReasons == null)
                return results.Length > 0 ? results.Substring(0, results.Length - 1) : results;

            // Each entry is start S[3] duration S[3] node, then text fields, then S[2]. For
            // example, a start of 100.4 s and a duration of 30.5 s round to 100 and 30, and the
            // list's trailing S[2] is cut off at the end.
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

            // Each field is written as key S[5] value S[4], and only the key is converted. The
            // last S[4] is trimmed and S[3] is prepended; with no fields nothing is added at all.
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
