using System;
using System.Net;

namespace AgentClient.Core.CustomEventArgs
{
    public class HttpErrorEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly HttpWebResponse response;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpErrorEventArgs" /> class.
        /// </summary>
        /// <param name="response">The response.</param>
        public HttpErrorEventArgs(HttpWebResponse response)
        {
            this.response = response;
        }

        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <value>
        /// The response.
        /// </value>
        public HttpWebResponse Response
        {
            get
            {
                return this.response;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [stop connection].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop connection]; otherwise, <c>false</c>.
        /// </value>
        public bool StopConnection
        {
            // Defaults to false, so the connection continues unless some handler sets this; a
            // later handler can reset it.
            get;
            set;
        }
        #endregion ========== End Constructor ==========
    }
}
