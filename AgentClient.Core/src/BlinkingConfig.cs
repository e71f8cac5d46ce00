/*
 * Immutable holder for three blinking settings, read through getters. The public constructor sets
 * all of them to 0, and the internal one takes explicit values from code inside the same assembly.
 */
namespace AgentClient.Core
{
    public class BlinkingConfig
    {
        private readonly int blinkingPeriodAfterCertainEvent;
        private readonly int blinkingFrequency;
        private readonly int blinkingDuration;

        public BlinkingConfig()
        {
            this.blinkingPeriodAfterCertainEvent = 0;
            this.blinkingFrequency = 0;
            this.blinkingDuration = 0;
        }
        internal BlinkingConfig(int blinkingPeriodAfterCertainEvent, int blinkingFrequency, int blinkingDuration)
        {
            this.blinkingPeriodAfterCertainEvent = blinkingPeriodAfterCertainEvent;
            this.blinkingFrequency = blinkingFrequency;
            this.blinkingDuration = blinkingDuration;
        }
        public int BlinkingPeriodAfterCertainEvent
        {
            get { return blinkingPeriodAfterCertainEvent; }
        }
        public int BlinkingFrequency
        {
            get { return blinkingFrequency; }
        }
        public int BlinkingDuration
        {
            get { return blinkingDuration; }
        }
    }
}
