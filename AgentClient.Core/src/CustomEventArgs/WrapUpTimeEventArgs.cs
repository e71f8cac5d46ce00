/*
 * Carries one snapshot of wrap-up timing to event handlers: elapsed time, remaining time,
 * remaining time as a percentage, and whether wrap-up is active.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class WrapUpTimeEventArgs : EventArgs
    {
        private readonly int elapsedDurationTime;
        private readonly int remainingTimeInPercent;
        private readonly int remainingTime;
        private readonly bool active;

        /// <summary>
        /// Values are stored as given. Nothing checks that the percentage lies within 0 to 100 or
        /// that it agrees with the elapsed and remaining times. The percentage argument comes
        /// before the remaining time, so swapping the two ints goes unnoticed by the compiler.
        /// </summary>
        public WrapUpTimeEventArgs(int elapsedDurationTime, int remainingTimeInPercent,int remainingTime, bool active)
        {
            this.elapsedDurationTime = elapsedDurationTime;
            this.active = active;
            this.remainingTimeInPercent = remainingTimeInPercent;
            this.remainingTime = remainingTime;

        }

        public bool Active
        {
            get
            {
                return this.active;
            }
        }

        public int RemainingTimeInPercent
        {
            get
            {
                return this.remainingTimeInPercent;
            }
        }

        public int RemainingTime
        {
            get
            {
                return this.remainingTime;
            }
        }

        public int ElapsedDurationTime
        {
            get
            {
                return this.elapsedDurationTime;
            }
        }
    }
}
