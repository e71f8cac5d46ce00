/*
 * Carries a received C2CChat message to event handlers, with a writable Handled flag that a
 * handler can set to mark the message as dealt with.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.Supervisor.Messages;

    public class C2CChatEventArgs : EventArgs
    {
        private bool handled;
        
        private readonly C2CChat messageC2CChat;

        public C2CChatEventArgs(C2CChat messageC2CChat)
        {
            this.messageC2CChat = messageC2CChat;
        }

        public C2CChat MessageC2CChat => this.messageC2CChat;

        public bool Handled
        {
            get => this.handled;

            set => this.handled = value;
        }
    }
}
