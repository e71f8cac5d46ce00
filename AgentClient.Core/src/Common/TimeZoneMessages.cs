/*
 * Request and response messages for time zone information. The request sends a numeric code, and
 * the response parses the server and user time zone names from the reply data.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    public class TimeZoneRequest : OutgoingMessage
    {
        private readonly int requestCode;

        internal TimeZoneRequest(int requestCode = 1)
            : base(PowerMessageId.TimeZoneRequest)
        {
            this.requestCode = requestCode;
        }

        public override string Data
        {
            // The data is just the request code as text, "1" by default.
            get { return string.Concat(requestCode); }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TimeZoneResponse)]
    public class TimeZoneResponse : PowerMessage
    {
        public TimeZoneResponse(PowerHeader header, string data)
            :base(header)
        {
            try
            {
                // Item 0 must parse as a date-time, and item 1 holds two subitems, the server zone
                // and then the user zone. Any error is logged and leaves the properties not yet
                // assigned at null.
                var dataItems = new DataItems(data);
                var dateTime = dataItems[0].GetDateTime();
                ServerTimeZoneString = dataItems[1][0].GetString();
                UserTimeZoneString = dataItems[1][1].GetString();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public string ServerTimeZoneString { get; private set; }

        public string UserTimeZoneString { get; private set; }
    }
}
