/*
 * Carries the guideline that GuidelineController stored from a server response to GuidelineUpdated
 * subscribers.
 */
using System;

namespace AgentClient.Core.Guideline
{
    public class GuidelineEventArgs : EventArgs
    {
        private readonly Guideline guideline;

        public GuidelineEventArgs(Guideline guideline)
        {
            this.guideline = guideline;
        }

        public Guideline Guideline
        {
            get { return guideline; }
        }
    }
}
