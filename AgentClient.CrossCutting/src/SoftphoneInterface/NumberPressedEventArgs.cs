/*
 * Event arguments that carry one integer as the pressed number. It is stored as given, with no
 * check that it is a single digit.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class NumberPressedEventArgs : EventArgs
    {
        private readonly int numberPressed;

        public NumberPressedEventArgs(int numberPressed)
        {
            this.numberPressed = numberPressed;
        }

        public int NumberPressed
        {
            get { return this.numberPressed; }
        }
    }
}
