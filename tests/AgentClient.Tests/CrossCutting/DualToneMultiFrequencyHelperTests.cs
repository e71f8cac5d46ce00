namespace AgentClient.Tests.CrossCutting
{
    using System.Windows.Forms;
    using AgentClient.CrossCutting.SoftphoneInterface;
    using Xunit;

    public class DualToneMultiFrequencyHelperTests
    {
        [Fact]
        public void KeyAndCharacterGiveTheToneEveryCallerNames()
        {
            Assert.Equal(DualToneMultiFrequencyTones.Digit7, DualToneMultiFrequencyHelper.GetTone(Keys.NumPad7));
            Assert.Equal(DualToneMultiFrequencyTones.Hatch, DualToneMultiFrequencyHelper.GetTone('#'));
        }

        [Fact]
        public void NoToneIsWhatTheCallersTestForAsNoneAndInvalidTone()
        {
            Assert.Equal(DualToneMultiFrequencyTones.None, DualToneMultiFrequencyHelper.GetTone(Keys.F1));
            Assert.Equal(DualToneMultiFrequencyTones.InvalidTone, DualToneMultiFrequencyHelper.GetTone('x'));
        }
    }
}
