/*
 * Passes a single AppointmentType value to event handlers; the constructor sets it once and the
 * property can only read it afterward.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class AppointmentTypeEventArgs : EventArgs
    {
        private readonly AppointmentType appointmentType;


        public AppointmentTypeEventArgs(AppointmentType appointmentType)
        {
            this.appointmentType = appointmentType;
        }

        public AppointmentType AppointmentType
        {
            get {
                return appointmentType;
            }
        }
    }
}
