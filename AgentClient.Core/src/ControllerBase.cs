using System;
using System.ComponentModel;
using System.Threading;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    /// <summary>
    /// base class for MVC&P controller classes
    /// </summary>
    [SurpressFieldLog]
    public abstract class ControllerBase : INotifyPropertyChanged
    {
        /// <summary>Under Mono, bindings to the controllers and the other INotifyPropertyChanged objects follow their changes through this provider.</summary>
        static ControllerBase()
        {
            if (Type.GetType("Mono.Runtime") != null)
                TypeDescriptor.AddProvider(new PropertyChangedEventProvider(), typeof(object));
        }

        #region Syncronisation Members

        /// <summary>
        /// synchronising object
        /// </summary>
        private ISynchronizeInvoke synchronizingObject;

        /// <summary>
        /// synchronization context via .NET framework 2.x multithreading feature
        /// </summary>
        private SynchronizationContext synchronizationContext;

        /// <summary>
        /// Getter is internal, so derived controllers outside this assembly can set the object but
        /// not read it.
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject 
        {
            internal get { return synchronizingObject; }
            set { synchronizingObject = value; }
        }

        public SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
            set { synchronizationContext = value; }
        }

        /// <summary>
        /// The synchronizing object requires invoke: a window only while it has its handle, as on .NET
        /// (Mono answers true for a closed one, whose Invoke then throws).
        /// </summary>
        private bool SynchronizingObjectInvokeRequired
        {
            get { return synchronizingObject != null && synchronizingObject.InvokeRequired && (synchronizingObject as System.Windows.Forms.Control)?.IsHandleCreated != false; }
        }

        #endregion


        public bool IsDisposed;

        #region Events

        public sealed class DelegateAndArgs
        {
            private readonly Delegate handler;
            private readonly EventArgs args;

            public DelegateAndArgs(Delegate handler, EventArgs args)
            {
                this.handler = handler;
                this.args = args;
            }

            public EventArgs Args
            {
                get { return args; }
            }

            public Delegate Handler
            {
                get { return handler; }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        protected internal ControllerBase() { }
        
        protected internal ControllerBase(SynchronizationContext synchronizationContext)
        {
            this.synchronizationContext = synchronizationContext;
        }

        /// <summary>
        /// Only clears references and releases no unmanaged resources.
        /// </summary>
        ~ControllerBase()
        {
            synchronizationContext = null;
            synchronizingObject = null;
        }

        protected void InvokeEventHandlerUnsynchronized(Delegate handler, EventArgs args)
        {
            try
            {
                if (handler != null)
                    handler.DynamicInvoke(this, args);
            }
            catch(Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, which then marshals through InvokeEventHandler, so the
        /// caller never blocks on the UI.
        /// </summary>
        protected void InvokeAsyncEventHandler(Delegate handler, EventArgs args)
        {
            var delegateAndArgs = new DelegateAndArgs(handler, args);
            ThreadPool.QueueUserWorkItem(InvokeAsyncEventHandlerCallBack, delegateAndArgs);
        }

        private void InvokeAsyncEventHandlerCallBack(object stateInfo)
        {
            var delegateAndArgs = (DelegateAndArgs)stateInfo;
            InvokeEventHandler(delegateAndArgs.Handler, delegateAndArgs.Args);
        }

        protected void InvokeEventHandler(Delegate handler, EventArgs args)
        {
            try
            {
                if (handler == null) return;

                // Preference order: a synchronizing object that requires invoke, then the
                // synchronization context, then a direct call on the current thread.
                if (SynchronizingObjectInvokeRequired)
                {
                    // Invoke blocks until the UI thread runs the handler.
                    synchronizingObject.Invoke(handler, new object[] {this, args});
                }
                else
                if (synchronizationContext != null)
                {
                    ThreadSafe.InvokeExceptionLess(handler, new object[] { this, args }, synchronizationContext);
                }
                else
                {
                    handler.DynamicInvoke(this, args);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Unlike InvokeEventHandler, exceptions here propagate to the caller.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged == null) return;

            var args = new PropertyChangedEventArgs(propertyName);

            if (SynchronizingObjectInvokeRequired)
                synchronizingObject.Invoke(PropertyChanged, new object[] { this, args });
            else if (synchronizationContext != null)
                ThreadSafe.InvokeExceptionLess(PropertyChanged, new object[] { this, args }, synchronizationContext);
            else 
                PropertyChanged(this, args);
        }
    }
}
