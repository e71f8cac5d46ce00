namespace AgentClient.CrossCutting.Logger
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Raises events so that each handler runs on the thread its target belongs to: a handler
    /// of a control that needs invoking is called through the control, every other one directly.
    /// </summary>
    public static class ThreadSafe
    {
        public static void Invoke(Delegate handler, params object[] args)
        {
            foreach (var single in handler.GetInvocationList())
            {
                var target = single.Target as ISynchronizeInvoke;
                if (target != null && target.InvokeRequired)
                {
                    target.Invoke(single, args);
                }
                else
                {
                    single.DynamicInvoke(args);
                }
            }
        }

        /// <summary>
        /// Runs the handler synchronously in the given context; an exception it throws is logged
        /// and not passed on.
        /// </summary>
        public static void InvokeExceptionLess(Delegate handler, object[] args, SynchronizationContext context)
        {
            context.Send(
                state =>
                {
                    try
                    {
                        handler.DynamicInvoke(args);
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException(e.InnerException ?? e);
                    }
                },
                null);
        }

        public static void InvokeExceptionLess<T>(this EventHandler<T> handler, object sender, T args, SynchronizationContext context)
        {
            InvokeExceptionLess(handler, new object[] { sender, args }, context);
        }
    }
}
