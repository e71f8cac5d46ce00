/*
 * Generic EventArgs that carries one value of any type, set once at construction.
 */
using System;

namespace AgentClient.Softphone.Engine
{
    public sealed class GEventArgs<T> : EventArgs
    {
        public T Item { get; private set; }

        public GEventArgs(T item)
        {
            Item = item;
        }
    }
}
