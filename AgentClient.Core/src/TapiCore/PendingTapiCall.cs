/*
 * Holds a request's reply id together with the call and line it concerns, stamped with its
 * creation time. All fields are fixed at construction.
 */
using AgentClient.TapiController.Customer;

namespace AgentClient.Core.TapiCore
{
    using global::AgentClient.Core.Communication;

    internal class PendingTapiCall
    {
        #region Fields

        private readonly int replyId;
        private readonly ITapiCall call;
        private readonly ITapiLine line;
        private readonly System.DateTime created;

        #endregion

        #region Construction

        public PendingTapiCall(int replyId, ITapiCall call, ITapiLine line)
        {
            // Local time from DateTime.Now, not UTC.
            created = System.DateTime.Now;
            this.replyId = replyId;
            this.line = line;
            this.call = call;
        }

        #endregion

        #region Properties

        public ITapiLine Line
        {
            get { return line; }
        }

        public ITapiCall Call
        {
            get { return call; }
        }

        public System.DateTime Created
        {
            get { return created; }
        }

        public int ReplyId
        {
            get { return replyId; }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Includes the line's own ToString but not the call.
            return string.Format("PendingTapiCall replyId={0} created={1} tapiLine={2}", replyId, created, line);
        }

        #endregion
    }
}
