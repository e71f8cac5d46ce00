/*
 * Hands an EmsTransaction to event handlers; the constructor sets the reference and exposes it
 * read-only, without copying the transaction.
 */
using System;
using AgentClient.Core.Ums;

namespace AgentClient.Core.CustomEventArgs
{
    public class EmsTransactionEventArgs : EventArgs
    {
        private readonly EmsTransaction emsTransaction;

        public EmsTransactionEventArgs(EmsTransaction emsTransaction)
        {
            this.emsTransaction = emsTransaction;
        }

        public EmsTransaction EmsTransaction
        {
            get {
                return emsTransaction;
            }
        }
    }
}
