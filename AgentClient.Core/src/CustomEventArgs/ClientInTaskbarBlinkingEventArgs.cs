/*
 * Describes how the client should blink in the taskbar: duration, a period value kept in
 * BlinkFrequency, and a start value.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class ClientInTaskbarBlinkingEventArgs : EventArgs
    {
        /// <summary>
        /// The int form fixes BlinkFrequency at 500 and BlinkStart at 0.
        /// </summary>
        public ClientInTaskbarBlinkingEventArgs(int blinkDuration)
        {
            this.blinkDuration = blinkDuration;
            this.blinkFrequency = 500;
            this.blinkStart = 0;
        }

        public ClientInTaskbarBlinkingEventArgs(BlinkingConfig blinkingConfig)
        {
            this.blinkDuration = blinkingConfig.BlinkingDuration;
            this.blinkStart = blinkingConfig.BlinkingPeriodAfterCertainEvent;

            // BlinkFrequency holds 1000 divided by the configured frequency, so 4 gives 250. A
            // zero or negative frequency skips the division and leaves the field at 0.
            if (0 < blinkingConfig.BlinkingFrequency)
            {
                this.blinkFrequency = (uint)(1000 / blinkingConfig.BlinkingFrequency);
            }
        }

        private readonly int blinkDuration;

        public int BlinkDuration
        {
            get
            {
                return this.blinkDuration;
            }
        }

        private readonly uint blinkFrequency;

        public uint BlinkFrequency
        {
            get
            {
                return this.blinkFrequency;
            }
        }

        private readonly int blinkStart;

        public int BlinkStart
        {
            get
            {
                return this.blinkStart;
            }
        }
    }
}
