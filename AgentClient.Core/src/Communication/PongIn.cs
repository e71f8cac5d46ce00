/*
 * Parses a pong reply into two millisecond delays; the payload splits on S[1] into the echoed tick
 * count and two decimal timestamps in seconds.
 */
using System;
using System.Globalization;

namespace AgentClient.Core.Communication
{
    [PowerMessage(MessageId = PowerMessageId.Pong)]
    public class PongIn : PowerMessage
    {
        private readonly int roundTripDelay;
        private readonly int serverDelay;

        public PongIn(PowerHeader header, string data)
            : base(header)
        {
            string[] split = data.Split(PowerMessage.S[1]);
            // BuildTick is when this header object was created, so an echoed 4820 on a header
            // built at 5000 gives 180 ms.
            this.roundTripDelay = header.BuildTick - int.Parse(split[0]);

            double clientEnd = double.Parse(split[1], System.Globalization.CultureInfo.InvariantCulture);
            double serverEnd = double.Parse(split[2], System.Globalization.CultureInfo.InvariantCulture);
            // Converts seconds to milliseconds, truncated: 10.5 to 10.75 gives 250.
            this.serverDelay = (int)((serverEnd - clientEnd) * 1000);
        }

        public int ServerDelay
        {
            get { return this.serverDelay; }
        }

        public int RoundTripDelay
        {
            get { return this.roundTripDelay; }
        }
    }
}
