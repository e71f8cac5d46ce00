namespace AgentClient.Tests.App
{
    using System.Threading;

    /// <summary>
    /// The synchronization context a test's session is made under, in place of the program's UI
    /// thread, which makes the session in one go before it runs what the agent's threads hand it:
    /// what the session's controllers hand on from another thread waits until the session is made,
    /// then runs on that thread, as with no context.
    /// </summary>
    internal sealed class SessionMaking : SynchronizationContext
    {
        private readonly ManualResetEventSlim made = new ManualResetEventSlim();
        private readonly Thread maker = Thread.CurrentThread;

        /// <summary>The session is made: what waits runs now.</summary>
        public void Made() => this.made.Set();

        public override void Send(SendOrPostCallback callback, object state)
        {
            if (Thread.CurrentThread != this.maker)
                this.made.Wait();
            callback(state);
        }

        public override void Post(SendOrPostCallback callback, object state) =>
            ThreadPool.QueueUserWorkItem(s => this.Send(callback, s), state);
    }
}
