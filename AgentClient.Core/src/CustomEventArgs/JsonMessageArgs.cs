/*
 * Copies a JsonMessage's type, DataItem.LayerValue text, id and version into read-only properties.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class JsonMessageArgs : System.EventArgs
    {
        public JsonMessageArgs(JsonMessage message)
        {
            MessageId = message.Type;
            MessageContent = message.DataItem.LayerValue;
            // If the source values are wider than 16 bits, the ushort casts keep only the low
            // bits; for example, 70000 becomes 4464 in an unchecked context.
            Id = (ushort)message.Id;
            Version = (ushort)message.Version;
        }

        public uint MessageId { get; private set; }
        public ushort Id { get; private set; }
        public ushort Version { get; private set; }
        public string MessageContent { get; private set; }
    }
}
