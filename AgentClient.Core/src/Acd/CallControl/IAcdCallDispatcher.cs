/*
 * Contract that reports the call lifecycle to subscribers: inbound, outbound and inquiry calls,
 * their release, and contact data replies, each as CallHandlerEventArgs. It also exposes the
 * current call and group.
 */
using System;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd.CallControl
{
    public interface IAcdCallDispatcher
    {
        event EventHandler<CallHandlerEventArgs> InboundCall;
        event EventHandler<CallHandlerEventArgs> OutboundCall;
        event EventHandler<CallHandlerEventArgs> CallReleased;
        event EventHandler<CallHandlerEventArgs> InquiryCall;
        event EventHandler<CallHandlerEventArgs> InquiryReleased;
        event EventHandler<CallHandlerEventArgs> ContactDataResponse;

        Call CurrentCall { get; }

        AcdGroup CurrentGroup { get; }
        bool DisableClipBoard { get; set; }
    }
}
