/*
 * Passes the AcdQuickDial item behind a quick dial grid cell to handlers; it is set once and is
 * read-only.
 */
using System;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class QuickDialGridViewCellEventArgs : EventArgs
    {
        private readonly AcdQuickDial item;

        public QuickDialGridViewCellEventArgs(AcdQuickDial item)
        {
            this.item = item;
        }

        public AcdQuickDial Item
        {
            get {
                return item;
            }
        }
    }
}
