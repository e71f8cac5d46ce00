using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handles the ProxyAuthenticationEventArgs
    /// </summary>
    public class ProxyAuthenticationEventArgs : EventArgs
    {

        #region ========== Constructor ==========

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyAuthenticationEventArgs" /> class.
        /// </summary>
        public ProxyAuthenticationEventArgs()
        {

        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [dully completed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [dully completed]; otherwise, <c>false</c>.
        /// </value>
        public bool DulyCompleted
        {
            // The sender reads this to tell whether the credentials were supplied; it defaults to
            // false.
            get;
            set;
        }
        #endregion ========== End Constructor ==========
    }
}
