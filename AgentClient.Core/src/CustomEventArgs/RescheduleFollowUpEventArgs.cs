/*
 * Passes a proposed follow-up date to handlers; both DateTime and Cancel are writable, so a
 * handler can change the date or set Cancel.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    public class RescheduleFollowUpEventArgs : EventArgs
    {
        private DateTime dateTime;

        public RescheduleFollowUpEventArgs(DateTime dateTime)
        {
            this.DateTime = dateTime;
        }

        public bool Cancel { get; set; }

        public DateTime DateTime
        {
            get => this.dateTime;

            set => this.dateTime = value;
        }
    }
}
