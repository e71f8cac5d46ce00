/*
 * Carries a single address string for browser-related events; it is stored as passed, without
 * validation, and is read-only.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class ClientBrowserEventArgs : EventArgs
    {
        private readonly string address;

        public ClientBrowserEventArgs(string address)
        {
            this.address = address;
        }

        public string Address
        {
            get {
                return address;
            }
        }
    }
}
