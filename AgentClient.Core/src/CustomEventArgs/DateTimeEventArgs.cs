using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// This evnetargs contains a datetime object.
    /// </summary>
    public class DateTimeEventArgs : EventArgs
    {
        #region ========== Proberties ==========

        private readonly DateTime dateTime;

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
        }
        #endregion ========== End Proberties ==========

        #region ========== Constructor ==========

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeEventArgs" /> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        public DateTimeEventArgs(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }
        #endregion ========== End Constructor ==========
    }
}
