/*
 * Tracks one pending handshake as an IAsyncResult: it holds the caller's callback, a manual-reset
 * wait handle, a settable completion flag and the response. Its creation is stamped with
 * Environment.TickCount, so callers can read its age in milliseconds through TickAge, and
 * ResetTick restarts that age.
 */
using System;
using System.Threading;

namespace AgentClient.Core.Communication
{
    public class AsyncResultHandshake : IAsyncResult
    {
        private readonly ManualResetEvent eventDone;
        /// <summary>
        /// Taken from the millisecond tick counter, which wraps from int.MaxValue to int.MinValue.
        /// </summary>
        private int tick = Environment.TickCount;

        public AsyncResultHandshake(AsyncCallback callback)
        {
            this.Callback = callback;
            // Starts unsignalled; the parameterless constructor creates no event, so
            // AsyncWaitHandle returns null for such instances.
            this.eventDone = new ManualResetEvent(false);
        }

        public AsyncResultHandshake()
        {
        }



        public int Tick
        {
            get { return this.tick; }
        }

        public int TickAge
        {
            get { return GetTickCountDiff(this.tick, Environment.TickCount); }
        }

        /// <summary>
        /// Gets the millisecond duration of the area between tickCounts
        /// </summary>
        /// <param name="tickA">The first value</param>
        /// <param name="tickB">The second value</param>
        /// <returns>Duration in millisconds</returns>
        public static int GetTickCountDiff(int tickA, int tickB)
        {
            int diff;

            // Each sign combination is handled separately, for example tickA -10 and tickB 5 give
            // 15. A positive tickA with a negative tickB is read as the counter having wrapped
            // past int.MaxValue.
            if (tickA >= 0 && tickB >= 0)
                diff = tickB - tickA;
            else if (tickA < 0 && tickB < 0)
                diff = Math.Abs(tickA) - Math.Abs(tickB);
            else if (tickA < 0 && tickB >= 0) // roundabout
                diff = Math.Abs(tickA) + Math.Abs(tickB);
            else // roundabout
                diff = int.MaxValue - Math.Abs(tickA) + Math.Abs(int.MinValue + Math.Abs(tickB));

            return diff;
        }

        public int Rebounds { get; set; }

        public void ResetTick()
        {
            this.tick = Environment.TickCount;
        }

        public HandshakeResponse Response { get; set; }
        #region IAsyncResult Members

        public WaitHandle AsyncWaitHandle
        {
            get { return this.eventDone; }
        }

        public object AsyncState { get; set; }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public virtual bool IsCompleted { get; set; }

        #endregion

        internal AsyncCallback Callback { get; private set; }
    }
}
