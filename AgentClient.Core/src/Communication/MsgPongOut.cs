/*
 * Outgoing pong reply, sent unencrypted, whose payload is the given echo string unchanged.
 */
namespace AgentClient.Core.Communication
{
    public class MsgPongOut : OutgoingMessage
    {
        private readonly string echo;

        public MsgPongOut(string echo)
            : base(PowerMessageId.Pong)
        {
            this.Crypted = false;
            this.echo = echo;
        }

        public override string Data
        {
            get { return this.echo; }
        }
    }
}
