/*
 * An immutable pair of a message text and the time it was received, both fixed at construction;
 * the text is stored as given, even when it is null.
 */
using System;

namespace AgentClient.Core.RemoteAgent
{
    public class MessageForAgent
    {
        private readonly DateTime receivedAt;
      	private readonly string message;

        public MessageForAgent(DateTime receivedAt, string message)
        {
            this.receivedAt = receivedAt;
            this.message = message;
        }

        public string Message
        {
            get { return this.message; }
        }

        public DateTime ReceivedAt
        {
            get { return this.receivedAt; }
        }
    }
}
