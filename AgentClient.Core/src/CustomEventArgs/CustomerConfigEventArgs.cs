/*
 * Wraps the CustomerConfigData type from Dialer.ConfigData and exposes it as DialerConfig; the Acd
 * type of the same name travels in a separate args class.
 */
using System;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class CustomerConfigEventArgs : EventArgs
    {
        private readonly CustomerConfigData dialerConfig;

        public CustomerConfigEventArgs(CustomerConfigData dialerConfig)
        {
            this.dialerConfig = dialerConfig;
        }

        public CustomerConfigData DialerConfig
        {
            get {
                return dialerConfig;
            }
        }
    }
}
