/*
 * Parses a controller notice that a line drop has finished; the only field, the line device id, is
 * read from the first data item.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.ControllerDropLineComplete)]
    public class DropLineComplete : PowerMessage, ILineDeviceId
    {
        public DropLineComplete(PowerHeader header, string data)
            :base(header)
        {
        
            DataItems items = new DataItems(data);

            LineDeviceId = items[0].GetInt();

        }

        public int LineDeviceId { get; private set;}

    }
}
