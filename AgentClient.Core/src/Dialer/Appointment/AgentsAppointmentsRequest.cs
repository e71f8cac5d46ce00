/*
 * Builds the parameter text of a request for an agent's appointments. The fields are the agent id,
 * the start and end of the time window, a global flag and, only when one is given, an appointment
 * flag, joined by PowerMessage.S[1].
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Appointment
{
    public class AgentsAppointmentsRequest : Command
    {
        private readonly GetId agentId;
        private readonly DateTime start;
        private readonly DateTime end;
        private readonly bool global;
        private readonly bool? isAppointment;

        public AgentsAppointmentsRequest(GetId agentId, DateTime start, DateTime end, bool global, bool? isAppointment) :
            base(PowerMessageId.AgentsAppointmentsRequest, agentId, null)
        {
            this.agentId = agentId;
            this.start = start;
            this.end = end;
            this.global = global;
            this.isAppointment = isAppointment;
        }

        protected override string CommandParameter
        {
            get
            {
                // agentId is called here, so the id is taken when the parameter text is built, not
                // when the request is created. For example, global true with isAppointment null
                // gives four fields ending in "1", and isAppointment false adds a fifth field "0".
                var res = agentId().ToString()
                          + PowerMessage.S[1].ToString()
                          + start.ToString("yyyy-MM-dd HH:mm:ss")
                          + PowerMessage.S[1].ToString()
                          + end.ToString("yyyy-MM-dd HH:mm:ss")
                          + PowerMessage.S[1].ToString()
                          + (global ? "1" : "0");

                if (isAppointment.HasValue)
                {
                    res += PowerMessage.S[1].ToString()
                           + (isAppointment.Value ? "1" : "0");
                }

                return res;
            }
        }
    }
}
