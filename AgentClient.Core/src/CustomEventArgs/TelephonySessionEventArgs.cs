using System;
using AgentClient.Core.Session;

namespace AgentClient.Core.CustomEventArgs
{
    public class TelephonySessionEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        /// <summary>
        /// Initializes a new instance of the <see cref="TelephonySessionEventArgs"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        public TelephonySessionEventArgs(TelephonySession session)
        {
            this.session = session;
            
        }

        private readonly TelephonySession session;

        /// <summary>
        /// Gets the session.
        /// </summary>
        /// <value>
        /// The session.
        /// </value>
        public TelephonySession Session
        {
            get { return session; }
        }

        #endregion ========== End Constructor ==========
    }
}
