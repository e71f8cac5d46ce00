/*
 * Event arguments that carry a device name string. It is stored exactly as passed, null included,
 * and read back through Name.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class DeviceNameEventArgs : EventArgs
    {
        private readonly string name;

        public DeviceNameEventArgs(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return this.name; }
        }
    }
}
