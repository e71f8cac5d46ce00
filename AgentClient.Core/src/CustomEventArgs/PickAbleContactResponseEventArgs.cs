/*
 * Delivers a list of PickAbleItem entries together with a DateTime named Topicality. The list is
 * shared with the caller rather than copied, so changes made by either side are visible to the
 * other.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ContactPicking;

namespace AgentClient.Core.CustomEventArgs
{
    public class PickAbleContactResponseEventArgs : EventArgs
    {
        private readonly List<PickAbleItem> pickAbleItems;
        private readonly DateTime topicality;

        public PickAbleContactResponseEventArgs(List<PickAbleItem> pickAbleItems, DateTime topicality)
        {
            this.pickAbleItems = pickAbleItems;
            this.topicality = topicality;
        }

        public List<PickAbleItem> PickAbleItems
        {
            get {
                return pickAbleItems;
            }
        }

        public DateTime Topicality
        {
            get {
                return topicality;
            }
        }
    }
}
