/*
 * Pairs a Call with an AcdGroup for call-handling events; the constructor sets both and code
 * outside can only read them.
 */
using System;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallHandlerEventArgs : EventArgs
    {
        public Call Call { get; private set; }
        public AcdGroup Group { get; private set; }

        public CallHandlerEventArgs(Call call, AcdGroup group)
        {
            Call = call;
            Group = group;
        }
    }
}
