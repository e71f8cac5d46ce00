/*
 * Event arguments that carry one integer level, stored unchecked in the constructor. No range is
 * enforced here.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class LevelIndicatorEventArgs : EventArgs
    {
        private readonly int level;

        public LevelIndicatorEventArgs(int level)
        {
            this.level = level;
        }

        public int Level
        {
            get { return this.level; }
        }
    }
}
