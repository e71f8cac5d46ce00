using System;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Called when the initialization of the controllers failed.
    /// </summary>
    public class ControllerInitializationFailedEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly string message;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInitializationFailedEventArgs" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ControllerInitializationFailedEventArgs(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get
            {
                return this.message;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
