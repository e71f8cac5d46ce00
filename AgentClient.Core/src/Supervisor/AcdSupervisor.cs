using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor of the ACD service.
    /// </summary>
    public sealed class AcdSupervisor : Supervisor
    {
        internal AcdSupervisor()
            : base(Service.ACD)
        {
        }
    }
}
