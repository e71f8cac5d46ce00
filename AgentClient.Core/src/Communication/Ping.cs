/*
 * Ping message carrying a tick-count string. One constructor matches the factory's
 * header-and-string signature for received pings, and the other builds an unencrypted outgoing
 * ping.
 */
namespace AgentClient.Core.Communication
{
    [PowerMessage(MessageId = PowerMessageId.Ping)]
    public class Ping : OutgoingMessage
    {
        private readonly string timeStamp;

        public Ping(PowerHeader header, string data)
            : base(header)
        {
            this.timeStamp = data;
        }

        public Ping(string tickCount)
            : base(PowerMessageId.Ping)
        {
            this.Crypted = false;
            this.timeStamp = tickCount;
        }

        public override string Data
        {
            get { return this.timeStamp; }
        }
    }
}
