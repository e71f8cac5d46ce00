/*
 * Copies Parameter and Command out of a RemoteControl at construction, so handlers need no
 * reference to it; a null RemoteControl throws here.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class ClientVoIPCommandEventArgs : EventArgs
    {
        public ClientVoIPCommandEventArgs(RemoteControl remoteControl)
        {
            Parameter = remoteControl.Parameter;
            Command = remoteControl.Command;
        }

        public string Parameter { get; private set; }
        public RemoteCommand Command { get; private set; }
    }
}
