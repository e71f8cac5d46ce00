/*
 * Carries the reason an outbound dial attempt failed, read from the first data field as an
 * OutboundError.
 */
using AgentClient.Core.Communication;
using System;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessageAttribute(MessageId = PowerMessageId.MakeOutDialError)]
    public class MakeOutDialError : PowerMessage
    {
        private readonly Enums.OutboundError error; 
        public MakeOutDialError(PowerHeader powerHeader, string data)
			: base(powerHeader)
		{
            var dataItems = new DataItems(data);

            try
            {
                // The int is cast without a range check, so a value with no matching member is
                // kept as is; only a failure to read the field falls back to UnknownError.
                error = (Enums.OutboundError)dataItems[0].GetInt();
            }
            catch (Exception e)
            {
                error = Enums.OutboundError.UnknownError;
                Logger.ErrorException(e);
            }
        }

        public Enums.OutboundError Error
        {
            get
            {
                return error;
            }
        }
    }
}
