using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.Ums;

    /// <summary>
    /// The eventarguments for reason commands through UMS or Outlook task.
    /// </summary>
    public class UmsReasonCommandEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the inbound UMS message.
        /// </summary>
        internal UmsInboundMessage Message { get; private set; }

        /// <summary>
        /// Gets the time dependant call reasons.
        /// </summary>
        internal List<TimeDependantCallReason> TimeDependantCallReasons { get; private set; }

        #endregion Properties


        private List<CallReason> contactReasons;

        /// <summary>
        /// Unlike the other members, this list can be replaced by a handler after construction,
        /// since the setter is internal rather than private.
        /// </summary>
        internal List<CallReason> ContactReasons
        {
            get { return this.contactReasons; }
            set { this.contactReasons = value; }
        }

        private string comment;

        internal string Comment
        {
            get { return this.comment; }
            private set { this.comment = value; }
        }

        #region Constructors

        /// <summary>
        /// Leaves TimeDependantCallReasons null, so handlers must check which constructor filled
        /// the arguments before reading either reason list.
        /// </summary>
        internal UmsReasonCommandEventArgs(UmsInboundMessage message, List<AgentClient.Core.Acd.ConfigData.CallReason> contactReasons, string comment)
        {
            this.Message = message;
            this.ContactReasons = contactReasons;
            this.Comment = comment;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmsReasonCommandEventArgs" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="timeDependantCallReasons">The time dependant call reasons.</param>
        internal UmsReasonCommandEventArgs(UmsInboundMessage message, List<TimeDependantCallReason> timeDependantCallReasons)
        {
            this.Message = message;
            this.TimeDependantCallReasons = timeDependantCallReasons;
        }

        

        #endregion Constructors
    }
}
