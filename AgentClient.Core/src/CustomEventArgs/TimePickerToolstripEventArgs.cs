/*
 * Carries a start and an end time, both fixed at construction, to event handlers.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class TimePickerToolstripEventArgs : EventArgs
    {
        /// <summary>
        /// Nothing orders the two values, so an end before the start is passed on as given.
        /// </summary>
        public TimePickerToolstripEventArgs(DateTime startDateTime, DateTime endDateTime)
        {
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
        }


        private readonly DateTime startDateTime;
        public DateTime EndDateTime
        {
            get { return endDateTime; }
        }

        private readonly DateTime endDateTime;
        public DateTime StartDateTime
        {
            get { return startDateTime; }
        }
    }
}
