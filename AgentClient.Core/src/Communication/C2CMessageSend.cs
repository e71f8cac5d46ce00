/*
 * Builds an outgoing client-to-client message whose Data is the header text followed by the
 * payload as Base64 of its UTF-8 bytes, which is the form C2CMessageRecv decodes. Payload reverses
 * that encoding and returns the original string.
 */
using System;
using System.Text;

namespace AgentClient.Core.Communication
{
    public class C2CMessageSend : OutgoingMessage
    {
        private readonly C2CMessageHeader header;

        private readonly string payload;

        public C2CMessageSend(C2CMessageHeader header, string payload) :
            base(PowerMessageId.C2CMessageSend)
        {
            this.header = header;
            this.payload = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(payload));
        }

        public override string Data => this.header.GetData() + this.payload;

        public string Payload
        {
            get
            {
                byte[] data = System.Convert.FromBase64String(this.payload);
                return Encoding.UTF8.GetString(data);
            }
        }
    }
}
