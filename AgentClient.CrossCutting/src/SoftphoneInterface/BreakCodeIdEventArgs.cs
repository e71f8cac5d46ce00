/*
 * Event arguments that carry one integer break code id, set once in the constructor and read back
 * through BreakCodeId.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class BreakCodeIdEventArgs : EventArgs
    {
        private readonly int breakCodeId;

        public BreakCodeIdEventArgs(int breakCodeId)
        {
            this.breakCodeId = breakCodeId;
        }

        public int BreakCodeId
        {
            get { return this.breakCodeId; }
        }
    }
}
