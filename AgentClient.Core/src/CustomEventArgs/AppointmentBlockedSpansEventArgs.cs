using System;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.CustomEventArgs
{
    public class AppointmentBlockedSpansEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly PersonalAppointmentBlockedSpansResponse appointmentBlockedSpans;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppointmentBlockedSpansEventArgs" /> class.
        /// </summary>
        /// <param name="appointmentBlockedSpans">The appointment blocked spans.</param>
        public AppointmentBlockedSpansEventArgs(PersonalAppointmentBlockedSpansResponse appointmentBlockedSpans)
        {
            this.appointmentBlockedSpans = appointmentBlockedSpans;
        }

        /// <summary>
        ///     Gets AppointmentBlockedSpans
        /// </summary>
        public PersonalAppointmentBlockedSpansResponse AppointmentBlockedSpans
        {
            get
            {
                return this.appointmentBlockedSpans;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
