/*
 * Turns an incoming SwitchToService message into a Service value by reading the first data item as
 * an integer and casting it to the enum.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core
{
    [PowerMessageAttribute(MessageId = PowerMessageId.SwitchToService)]
    public class SwitchToService : PowerMessage
    {
        readonly Service service;

        public SwitchToService(PowerHeader header, string data) 
            : base(header)
        {
            var collection = new DataItems(data);

            // Casting an int to an enum does not check the value, so a number with no matching
            // Service member is kept as is.
            service = (Service)collection[0].GetInt();
        }

        public Service Service
        {
            get { return service; }
        }
    }
}
