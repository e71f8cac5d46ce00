/*
 * Event arguments that wrap one DualToneMultiFrequencyTones value, set once in the constructor and
 * exposed read-only through Tone.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class DualToneMultiFrequencyEventArgs : EventArgs
    {
        private readonly DualToneMultiFrequencyTones tone;

        public DualToneMultiFrequencyEventArgs(DualToneMultiFrequencyTones tone)
        {
            this.tone = tone;
        }

        public DualToneMultiFrequencyTones Tone
        {
            get { return this.tone; }
        }
    }
}
