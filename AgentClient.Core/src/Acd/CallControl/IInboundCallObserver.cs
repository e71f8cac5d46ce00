/*
 * Exposes whether an inbound call can be answered now and signals when that changes.
 */
using System;

namespace AgentClient.Core.Acd.CallControl
{
    public interface IInboundCallObserver
    {
        event EventHandler AbleToAnswerCallChanged;
        bool AbleToAnswerCall { get; }
        void AnswerCall();
    }
}
