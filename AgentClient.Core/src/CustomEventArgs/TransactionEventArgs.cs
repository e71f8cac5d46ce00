/*
 * Carries an EmsTransaction with old-mail and cancel flags, both fixed at construction. It also
 * holds state handlers can change: the transaction itself, an untyped work item, and an
 * invalid-address flag.
 */
using System;
using AgentClient.Core.Ums;

namespace AgentClient.Core.CustomEventArgs
{
    public class TransactionEventArgs : EventArgs
    {
        private EmsTransaction transaction;
        private object workitem;
        private readonly bool withOldMail;
        private readonly bool cancel;
        private bool eMailAdressInvalid;

        /// <summary>
        /// cancel defaults to false; Workitem starts null and EMailAdressInvalid starts false until
        /// someone sets them.
        /// </summary>
        public TransactionEventArgs(EmsTransaction transaction, bool withOldMail, bool cancel = false)
        {
            this.transaction = transaction;
            this.withOldMail = withOldMail;
            this.cancel = cancel;
            EMailAdressInvalid = false;
        }

        public EmsTransaction Transaction
        {
            get {
                return transaction;
            }
            set {
                transaction = value;
            }
        }

        /// <summary>
        /// Typed as object, so readers must cast the work item to whatever type was stored.
        /// </summary>
        public object Workitem
        {
            get {
                return workitem;
            }
            set {
                workitem = value;
            }
        }

        public bool WithOldMail
        {
            get {
                return withOldMail;
            }
        }

        public bool EMailAdressInvalid
        {
            get {
                return eMailAdressInvalid;
            }
            set {
                eMailAdressInvalid = value;
            }
        }

        public bool Cancel {
            get { 
                return cancel;
            }
        }
    }
}
