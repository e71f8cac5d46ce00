/*
 * Maps keyboard keys and characters to DualToneMultiFrequencyTones values. Both GetTone overloads
 * test their input against each candidate in turn, return on the first match, and fall back to
 * Default when nothing matches. The key overload accepts both top-row digit keys and
 * numeric-keypad digit keys. The char overload accepts the ten digit characters plus '#' and '*'.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System.Windows.Forms;

    public static class DualToneMultiFrequencyHelper
    {
        /// <summary>
        /// This compares the whole Keys value, so a digit key combined with a modifier flag such as
        /// Keys.Shift equals neither D0..D9 nor NumPad0..NumPad9 and yields Default.
        /// </summary>
        public static DualToneMultiFrequencyTones GetTone(Keys key)
        {
            if (key == Keys.NumPad0 || key == Keys.D0)
            {
                return DualToneMultiFrequencyTones.Tone0;
            }

            if (key == Keys.NumPad1 || key == Keys.D1)
            {
                return DualToneMultiFrequencyTones.Tone1;
            }

            if (key == Keys.NumPad2 || key == Keys.D2)
            {
                return DualToneMultiFrequencyTones.Tone2;
            }

            if (key == Keys.NumPad3 || key == Keys.D3)
            {
                return DualToneMultiFrequencyTones.Tone3;
            }

            if (key == Keys.NumPad4 || key == Keys.D4)
            {
                return DualToneMultiFrequencyTones.Tone4;
            }

            if (key == Keys.NumPad5 || key == Keys.D5)
            {
                return DualToneMultiFrequencyTones.Tone5;
            }

            if (key == Keys.NumPad6 || key == Keys.D6)
            {
                return DualToneMultiFrequencyTones.Tone6;
            }

            if (key == Keys.NumPad7 || key == Keys.D7)
            {
                return DualToneMultiFrequencyTones.Tone7;
            }

            if (key == Keys.NumPad8 || key == Keys.D8)
            {
                return DualToneMultiFrequencyTones.Tone8;
            }

            if (key == Keys.NumPad9 || key == Keys.D9)
            {
                return DualToneMultiFrequencyTones.Tone9;
            }

            // The hash tone comes only from Keys.OemQuestion. Because modifier bits are not masked
            // off, a combination such as Shift with that key does not match here.
            if (key == Keys.OemQuestion)
            {
                return DualToneMultiFrequencyTones.ToneHashMark;
            }

            // The star tone comes only from the keypad Multiply key; any other key falls through
            // to Default.
            if (key == Keys.Multiply)
            {
                return DualToneMultiFrequencyTones.ToneStar;
            }

            // Letters, Enter, Back and the keypad's Divide, Add and Subtract keys all end here.
            return DualToneMultiFrequencyTones.Default;
        }

        /// <summary>
        /// Matches the character exactly, so only ASCII '0' to '9', '#' and '*' map to tones.
        /// Letters such as 'A' to 'D' and any other digit forms return Default.
        /// </summary>
        public static DualToneMultiFrequencyTones GetTone(char tone)
        {
            if (tone.Equals('#'))
            {
                return DualToneMultiFrequencyTones.ToneHashMark;
            }

            if (tone.Equals('*'))
            {
                return DualToneMultiFrequencyTones.ToneStar;
            }

            if (tone.Equals('0'))
            {
                return DualToneMultiFrequencyTones.Tone0;
            }

            if (tone.Equals('1'))
            {
                return DualToneMultiFrequencyTones.Tone1;
            }

            if (tone.Equals('2'))
            {
                return DualToneMultiFrequencyTones.Tone2;
            }

            if (tone.Equals('3'))
            {
                return DualToneMultiFrequencyTones.Tone3;
            }

            if (tone.Equals('4'))
            {
                return DualToneMultiFrequencyTones.Tone4;
            }

            if (tone.Equals('5'))
            {
                return DualToneMultiFrequencyTones.Tone5;
            }

            if (tone.Equals('6'))
            {
                return DualToneMultiFrequencyTones.Tone6;
            }

            if (tone.Equals('7'))
            {
                return DualToneMultiFrequencyTones.Tone7;
            }

            if (tone.Equals('8'))
            {
                return DualToneMultiFrequencyTones.Tone8;
            }

            if (tone.Equals('9'))
            {
                return DualToneMultiFrequencyTones.Tone9;
            }

            // GetTone('5') returns Tone5 after seven failed comparisons ('#', '*', '0' to '4').
            // GetTone('A') fails all twelve and returns Default.
            return DualToneMultiFrequencyTones.Default;
        }
    }
}
