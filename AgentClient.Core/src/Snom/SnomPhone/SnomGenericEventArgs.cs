/*
 * Adds the parsed event type, which SnomPhone switches on to choose the public event to raise.
 */
using System;

namespace AgentClient.Core.Snom.SnomPhone
{
    public class SnomGenericEventArgs : SnomEventArgs
    {
        public SnomEventType EventType { get; set; }

        public override string ToString()
        {
            return "EventType = " + EventType + Environment.NewLine + base.ToString();
        }
    }
}
