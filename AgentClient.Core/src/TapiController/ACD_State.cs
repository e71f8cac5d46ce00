using AgentClient.Core.TapiCore;

namespace AgentClient.Core.TapiController
{
    /// <summary>
    /// Points in the course of an ACD call, given as the line call state from which on they hold.
    /// A call is set up once it is no longer only offered.
    /// </summary>
    internal static class ACD_State
    {
        public const LINECALLSTATE InCall_Setup = LINECALLSTATE.ACCEPTED;
    }
}
