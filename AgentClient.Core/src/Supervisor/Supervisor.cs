/*
 * Defines an agent variant that reports its user type as Supervisor, enables client cache support,
 * and keeps a SIP proxy address that only code in this assembly can set.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Agent variant that holds a SIP proxy address and supports the client cache.
    /// </summary>
    public class Supervisor : Agent
    {
        /// <summary>
        /// This field is null until internal code assigns it through SipProxyAddress.
        /// </summary>
        private string sipProxyAddress;

        protected Supervisor(Service service)
            : base(service) { }

        public string SipProxyAddress
        {
            get { return sipProxyAddress; }
            internal set { sipProxyAddress = value; }
        }

        protected override bool IsClientCacheSupported
        {
            get { return true; }
        }

        internal override UserType UserType
        {
            get { return UserType.Supervisor; }
        }
    }
}
