/*
 * Implements IAsyncResult for TAPI requests in two forms: a pending one that carries a reply id, a
 * callback and an unsignalled wait handle, and a finished one that already holds its LineReturn
 * and whose handle starts signalled. Whether the call completed synchronously is derived from the
 * reply id, not stored.
 */
using System;
using System.Threading;

namespace AgentClient.Core.TapiCore
{
    public class AsyncResultTapi : IAsyncResult
    {
        #region Fields
        private int replyId;
        private AsyncCallback callback;
        private object state;
        private bool completed;
        private readonly ManualResetEvent eventDone;
        private LineReturn result; 
        #endregion

        #region Construction

        /// <summary>
        /// Pending form. Neither IsCompleted nor the wait handle is set by this constructor, and
        /// nothing in this class signals eventDone later.
        /// </summary>
        internal AsyncResultTapi(int replyId, AsyncCallback callback, Object state)
        {
            ReplyId = replyId;
            Callback = callback;
            AsyncState = state;
            eventDone = new ManualResetEvent(false);
        }

        /// <summary>
        /// Finished form. Reply id 0 makes CompletedSynchronously true, and the handle is created
        /// signalled so any wait returns at once.
        /// </summary>
        internal AsyncResultTapi(LineReturn result, Object state)
        {
            ReplyId = 0;
            Callback = null;
            AsyncState = state;
            Result = result;
            completed = true;
            eventDone = new ManualResetEvent(true);
        }

        #endregion
        #region Properties

        internal int ReplyId
        {
            get { return replyId; }
            set { replyId = value; }
        }

        internal LineReturn Result
        {
            get { return result; }
            set { result = value; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return eventDone; }
        }

        #endregion
        #region IAsyncResult Members

        public object AsyncState
        {
            get { return state; }
            set { state = value; }
        }

        public bool CompletedSynchronously
        {
            // A reply id of 0 or below counts as synchronous, e.g. 0 gives true and 17 gives
            // false.
            get { return replyId <= 0; }
        }

        public virtual bool IsCompleted
        {
            get { return completed; }
            // Setting this flag does not signal AsyncWaitHandle; the two are kept separately.
            set { completed = value; }
        }

        internal AsyncCallback Callback
        {
            get { return callback; }
            private set { callback = value; }
        }

        #endregion
    }
}
