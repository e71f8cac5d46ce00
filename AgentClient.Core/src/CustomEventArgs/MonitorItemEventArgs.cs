/*
 * Wraps an agent monitor MonitorItem for an event; the constructor stores the reference and the
 * property exposes it read-only.
 */
using System;
using AgentClient.Core.Acd.AgentMonitor;

namespace AgentClient.Core.CustomEventArgs
{
    public class MonitorItemEventArgs : EventArgs
    {
        private readonly MonitorItem monitorItem;

        public MonitorItemEventArgs(MonitorItem monitorItem)
        {
            this.monitorItem = monitorItem;
        }

        public MonitorItem MonitorItem
        {
            get {
                return monitorItem;
            }
        }
    }
}
