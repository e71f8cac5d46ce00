using System;
using AgentClient.Core.Ums;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handels incomming TransactionExternalObjectEventArgs
    /// </summary>
    public class TransactionExternalObjectEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        /// <summary>
        /// Read-only; the constructor's argument is kept as given, and no null check is made.
        /// </summary>
        private readonly TransactionExternalObject transactionExternalObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionExternalObjectEventArgs" /> class.
        /// </summary>
        /// <param name="transactionExternalObject">The transaction external object.</param>
        public TransactionExternalObjectEventArgs(TransactionExternalObject transactionExternalObject)
        {
            this.transactionExternalObject = transactionExternalObject;
        }

        /// <summary>
        /// Gets the transaction external object.
        /// </summary>
        /// <value>
        /// The transaction external object.
        /// </value>
        public TransactionExternalObject TransactionExternalObject
        {
            get
            {
                return this.transactionExternalObject;
            }
        }
        #endregion ========== Constructor ==========
    }
}
