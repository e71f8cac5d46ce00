/*
 * Serves as the abstract base for junk-call commands: each subclass chooses the message id, and
 * this class writes the inbound call's identifiers plus a comment into the parameter.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal abstract class CommandJunkCall : Command
    {
        private const int MaxCommentLength = 255;
        private readonly InboundCall call;
        private readonly string comment;

        internal CommandJunkCall(GetId agentId, InboundCall call, string comment, AsyncCallback callback, PowerMessageId messageId)
            : base(messageId, agentId, callback)
        {
            this.call = call;
            // A comment longer than 255 characters keeps only its first 255; a null comment throws
            // here because its Length is read.
            this.comment = comment.Length > MaxCommentLength ? comment.Substring(0, MaxCommentLength) : comment;
        }

        protected override string CommandParameter
        {
            get
            {
                // Six call fields are joined by S[2] (group, head number, agent call id, call id,
                // number hash, number), and then S[1] sets the comment apart as its own field;
                // none of these values pass through Convert.
                string parameterString = call.CallInformation.GroupId + PowerMessage.S[2].ToString() +
                                         call.CallInformation.HeadNumberId + PowerMessage.S[2].ToString() +
                                         call.CallInformation.AgentCallId + PowerMessage.S[2].ToString() +
                                         call.CallId + PowerMessage.S[2].ToString() +
                                         call.CallPartyInformation.PhonenumberHash + PowerMessage.S[2].ToString() +
                                         call.CallPartyInformation.Phonenumber + PowerMessage.S[1].ToString() +
                                         comment;
                return parameterString;
            }
        }
    }
}
