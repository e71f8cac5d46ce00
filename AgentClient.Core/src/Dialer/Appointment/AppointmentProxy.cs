/*
 * Connects the appointment messages of a DialerAgent to typed events and sends appointment
 * requests. The constructor registers handlers for the appointments response, both as a normal and
 * as a general response, and for next-appointments data; the finalizer removes them. Each handler
 * casts the incoming message to its expected type and raises the matching event only when it has
 * subscribers.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Dialer.Appointment
{
    internal class AppointmentProxy : ProxyBase
    {
        private readonly DialerAgent agent;

        public event EventHandler<AgentAppointmentsEventArgs> AgentsAppointmentsReceived;
        public event EventHandler<AgentAppointmentsEventArgs> NextAppointmentsDataReceived;

        public event EventHandler<GeneralResponseEventArgs> AgentsAppointmentsGeneralResponseReceived;

        public AppointmentProxy(DialerAgent agent) : base(agent)
        {
            this.agent = agent;
            agent.RegisterMessageHandler(PowerMessageId.AgentsAppointmentsResponse, HandleAgentsAppointmentsResponse);
            agent.RegisterGeneralResponseHandler(PowerMessageId.AgentsAppointmentsResponse, HandleAgentsAppointmentsGeneralResponse);
            agent.RegisterMessageHandler(PowerMessageId.NextAppointmentsData, HandleNextAppointmentsData);
        }

        ~AppointmentProxy()
        {
            agent.DeregisterMessageHandler(PowerMessageId.AgentsAppointmentsResponse,
                HandleAgentsAppointmentsResponse);
            agent.DeregisterGeneralResponseHandler(PowerMessageId.AgentsAppointmentsResponse,
                HandleAgentsAppointmentsGeneralResponse);
            agent.DeregisterMessageHandler(PowerMessageId.NextAppointmentsData, HandleNextAppointmentsData);
        }

        private void HandleAgentsAppointmentsGeneralResponse(object sender, PowerMessage message)
        {
            if (AgentsAppointmentsGeneralResponseReceived != null)
                AgentsAppointmentsGeneralResponseReceived(this,
                    new GeneralResponseEventArgs((GeneralResponse) message));
        }

        private void HandleAgentsAppointmentsResponse(object sender, PowerMessage message)
        {
            // The cast throws InvalidCastException if a message of another type arrives under this
            // id.
            var appointmentMessage = (AgentsAppointmentsResponse) message;
            if (AgentsAppointmentsReceived != null)
                AgentsAppointmentsReceived(this, new AgentAppointmentsEventArgs(appointmentMessage));
        }

        private void HandleNextAppointmentsData(object sender, PowerMessage message)
        {
            var nextAppointmentsData = (NextAppointmentsData) message;
            if (NextAppointmentsDataReceived != null)
                NextAppointmentsDataReceived(this, new AgentAppointmentsEventArgs(nextAppointmentsData));
        }

        /// <summary>
        /// When agent.HasAppointment is false the flag stays null, so the request omits its last
        /// field and the isAppointment argument has no effect. agent.GetAgentId is passed as a
        /// delegate, so the id is read only when the request text is built.
        /// </summary>
        public void InquiryAgentsAppointments(DateTime start, DateTime end, bool global, bool isAppointment)
        {
            bool? appointments = null;
            if (agent.HasAppointment)
                appointments = isAppointment;
            agent.Send(new AgentsAppointmentsRequest(agent.GetAgentId, start, end, global, appointments));
        }
    }
}
