/*
 * Holds one parsed GUI state, lowercased so SnomPhone.GetState can compare it with lowercase
 * literals, together with the inbound flag.
 */
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Snom.SnomPhone
{
    public class SnomState
    {
        public SnomState(string phoneState, bool inbound)
        {
            PhoneState = phoneState.ToLower();
            Inbound = inbound;
        }

        public string PhoneState { get; private set; }

        public bool Inbound { get; private set; }
    }
}
