using System;

namespace AgentClient.Core.CustomEventArgs
{

    /// <summary>
    /// Handles the incomming string EventArgs
    /// </summary>
    public class StringEventArgs : EventArgs
    {

        #region ========== Constructor ==========

        /// <summary>
        /// Initializes a new instance of the <see cref="StringEventArgs"/> class.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        public StringEventArgs(string stringValue)
        {
            this.stringValue = stringValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringEventArgs"/> class.
        /// </summary>
        public StringEventArgs()
        {

        }
        private string stringValue;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string StringValue
        {
            get
            {
                return stringValue;
            }
            // Writable, so any handler can overwrite the value that another handler or the sender
            // has set.
            set
            {
                stringValue = value;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
