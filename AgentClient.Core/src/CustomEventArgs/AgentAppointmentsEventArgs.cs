using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.Appointment;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    ///     The EventArgs which contains all neccessary infos for the appoimnents
    /// </summary>
    public class AgentAppointmentsEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly List<Appointment> personalAppointments;
        private readonly List<Appointment> globalAppointments;
        private readonly int numberOfPersonalAppointments;
        private readonly int numberOfGlobalAppointments;
        private readonly bool isAppointment;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentAppointmentsEventArgs" /> class.
        /// </summary>
        /// <param name="agentsAppointmentInformations">The agents appointment informations.</param>
        public AgentAppointmentsEventArgs(AgentsAppointmentsResponse agentsAppointmentInformations)
        {
            this.personalAppointments = agentsAppointmentInformations.PersonalAppointments;
            this.globalAppointments = agentsAppointmentInformations.GlobalAppointments;
            this.numberOfPersonalAppointments = agentsAppointmentInformations.NumberOfPersonalAppointments;
            this.numberOfGlobalAppointments = agentsAppointmentInformations.NumberOfGlobalAppointments;
            this.isAppointment = agentsAppointmentInformations.IsAppointment;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentAppointmentsEventArgs" /> class.
        /// </summary>
        /// <param name="nextAppointmentsData">The agents appointment informations.</param>
        public AgentAppointmentsEventArgs(NextAppointmentsData nextAppointmentsData)
        {
            this.personalAppointments = nextAppointmentsData.PersonalAppointments;
            this.globalAppointments = nextAppointmentsData.GlobalAppointments;
            // Zero here means the count was not supplied, not that there are no appointments.
            this.numberOfPersonalAppointments = 0;
            this.numberOfGlobalAppointments = 0;
            this.isAppointment = true;

        }

        /// <summary>
        /// Gets a value indicating whether this instance is appointment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is appointment; otherwise, <c>false</c>.
        /// </value>
        public bool IsAppointment
        {
            get
            {
                return this.isAppointment;
            }
        }

        /// <summary>
        ///     Gets The List of the Personal AgentAppointments
        /// </summary>
        public List<Appointment> PersonalAppointments
        {
            get
            {
                return this.personalAppointments;
            }
        }

        /// <summary>
        ///     Gets The List of the Global AgentAppointments
        /// </summary>
        public List<Appointment> GlobalAppointments
        {
            get
            {
                return this.globalAppointments;
            }
        }

        /// <summary>
        ///     Number of the Personal AgentAppointments
        /// </summary>
        public int NumberOfPersonalAppointments
        {
            get
            {
                return this.numberOfPersonalAppointments;
            }
        }

        /// <summary>
        ///     Number of the Global AgentAppointments
        /// </summary>
        public int NumberOfGlobalAppointments
        {
            get
            {
                return this.numberOfGlobalAppointments;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
