/*
 * Holds two incoming messages: a TAPI call count read from the first data field, and the warm
 * takeover error, which reuses MakeOutDialError's parsing under its own message id and so exposes
 * the same Error value.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdTapiCallsCount)]
    public class TapiCallsCountUpdate : PowerMessage
    {
        private readonly int count;

        public TapiCallsCountUpdate(PowerHeader header, string data)
			: base(header)
		{
            var dataItems = new DataItems(data);

            count = dataItems[0].GetInt();
        }

        /// <summary>
        /// The count is readable only from inside this assembly.
        /// </summary>
        internal int Count
        {
            get
            {
                return count;
            }
        }
    }

    [PowerMessageAttribute(MessageId = PowerMessageId.AcdTransitWarmTakeoverError)]
    public class WarmTakeOverError : MakeOutDialError
    {
        public WarmTakeOverError(PowerHeader powerHeader, string data) : base(powerHeader, data)
        {
        }
    }
}
