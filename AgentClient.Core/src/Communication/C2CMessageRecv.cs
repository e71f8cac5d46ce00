/*
 * Parses a received client-to-client message. Item 0 of the data becomes the header, and item 1,
 * which is Base64 text, is decoded into a UTF-8 payload. Reading Data throws
 * NotSupportedException, because this type is only built from incoming text.
 */
using System;
using System.Text;

namespace AgentClient.Core.Communication
{
    [PowerMessage(MessageId = PowerMessageId.C2CMessageResponse)]
    public class C2CMessageRecv : OutgoingMessage
    {
        public C2CMessageRecv(PowerHeader header, string data) :
            base(header)
        {
            DataItems dataItems = new DataItems(data);
            this.MessageHeader = new C2CMessageHeader(dataItems[0]);
            this.Payload = Encoding.UTF8.GetString(System.Convert.FromBase64String(dataItems[1].GetString()));
        }

        public C2CMessageHeader MessageHeader { get; private set; }

        public string Payload { get; private set; }

        public override string Data => throw new NotSupportedException();
    }
}
