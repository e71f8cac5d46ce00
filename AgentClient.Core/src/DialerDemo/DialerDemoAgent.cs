using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.DialerDemo
{
    /// <summary>
    /// A user of the dialer in demo mode; it works without client cache.
    /// </summary>
    public sealed class DialerDemoAgent : Agent
    {
        internal DialerDemoAgent()
            : base(Service.OM)
        {
        }

        internal override UserType UserType
        {
            get { return UserType.Demo; }
        }

        protected override bool IsClientCacheSupported
        {
            get { return false; }
        }
    }
}
