namespace AgentClient.Tests.App
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The synchronization context of the thread that makes a test's windows, in place of the
    /// program's UI thread: what another thread hands on (Send or Post) runs on this thread when it
    /// pumps its messages (StandInSession.PumpUntil), as the program's forms context does. Mono's own
    /// forms context marshals through one control made on the first thread that used it, which need
    /// not be this test's thread. Once closed (the test's session is over), what the agent's threads
    /// still hand on is let go: this thread runs no handler of a finished test, and no thread waits for it.
    /// </summary>
    internal sealed class WindowsThread : SynchronizationContext
    {
        [ThreadStatic]
        private static Control threadControl;

        private readonly Control control;
        private volatile bool closed;

        /// <summary>The context of the calling thread.</summary>
        public WindowsThread()
        {
            if (threadControl == null)
            {
                threadControl = new Control();
                threadControl.CreateControl();
                GC.KeepAlive(threadControl.Handle);
            }

            this.control = threadControl;
        }

        /// <summary>Lets go what was handed on and not yet run, and what comes later.</summary>
        public void Close() => this.closed = true;

        public override void Send(SendOrPostCallback callback, object state)
        {
            if (!this.control.InvokeRequired)
            {
                callback(state);
                return;
            }

            if (this.closed)
                return;
            var sent = this.control.BeginInvoke(this.WhileOpen(callback), state);
            while (!this.closed && !sent.AsyncWaitHandle.WaitOne(100))
            {
            }

            if (sent.IsCompleted)
                this.control.EndInvoke(sent);
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            if (!this.closed)
                this.control.BeginInvoke(this.WhileOpen(callback), state);
        }

        public override SynchronizationContext CreateCopy() => this;

        private SendOrPostCallback WhileOpen(SendOrPostCallback callback) => state =>
        {
            if (!this.closed)
                callback(state);
        };
    }
}
