using System;
using AgentClient.Core.Acd.PhoneBook;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handles the PhoneBookResponseEventArgs
    /// </summary>
    public class PhoneBookResponseEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly PhoneBookResponse response;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneBookResponseEventArgs" /> class.
        /// </summary>
        /// <param name="response">The response.</param>
        public PhoneBookResponseEventArgs(PhoneBookResponse response)
        {
            this.response = response;
        }

        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <value>
        /// The response.
        /// </value>
        public PhoneBookResponse Response
        {
            get
            {
                return this.response;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
