/*
 * Copies the clipboard text of call updates to the Windows clipboard. Assigning a dispatcher
 * subscribes one handler to its inbound-call, outbound-call and contact-data events. The handler
 * writes any non-empty clipboard text, unless the dispatcher's DisableClipBoard flag is set.
 */
using AgentClient.CrossCutting.Logger;

using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.CustomEventArgs;
using System;
using System.Windows.Forms;

namespace AgentClient.Core.Acd
{
    public class AcdClipboardManager
    {
        #region Constructor, Destructor, Deconstructor

        /// <summary>
        /// The finalizer unsubscribes from the dispatcher's events.
        /// </summary>
        ~AcdClipboardManager ()
        {
            this.DeregisterEvents();
            this.callDispatcher = null;
        }

        #endregion

        #region callDispatcher Property

        private IAcdCallDispatcher callDispatcher;

        public IAcdCallDispatcher CallDispatcher
        {
            set
            {
                // The old dispatcher is detached first, so replacing it never leaves a second
                // subscription behind. Assigning null simply detaches.
                this.DeregisterEvents();
                this.callDispatcher = value;

                if (this.callDispatcher == null) return;

                this.callDispatcher.InboundCall += HandleCallUpdate;
                this.callDispatcher.OutboundCall += HandleCallUpdate;
                this.callDispatcher.ContactDataResponse += HandleCallUpdate;
            }
        }

        #endregion

        #region Event Management

        private void DeregisterEvents()
        {
            // Nothing was subscribed while the dispatcher is null.
            if (this.callDispatcher == null) return;

            this.callDispatcher.InboundCall -= HandleCallUpdate;
            this.callDispatcher.OutboundCall -= HandleCallUpdate;
            this.callDispatcher.ContactDataResponse -= HandleCallUpdate;
        }

        #endregion

        #region Interface implementation

        private void HandleCallUpdate (Object sender, CallHandlerEventArgs args)
        {
            try
            {
                var call = args.Call;
                // Updates with no call or empty clipboard text leave the clipboard as it is. Any
                // exception is logged and kept from the dispatcher that raised the event.
                if (call != null && call.ClipboardContent.Length > 0)
                    ToClipboard (call.ClipboardContent);
            }
            catch (Exception ex)
            {
                Logger.ErrorException (ex);
            }
        }

        #endregion

        #region ToClipboard
        private void ToClipboard (string text)
        {
            // Checked on every write, so toggling DisableClipBoard takes effect with the next call
            // update. This runs only from event handlers, which exist only while a dispatcher is
            // set.
            if (this.callDispatcher.DisableClipBoard)
            {
                Logger.Trace("AcdClipboardManager ToClipboard User disabled");
            } else
            {
                Logger.Trace ("AcdClipboardManager ToClipboard('{0}')", text);
                // Passing true keeps the text on the Windows clipboard after the application
                // exits.
                Clipboard.SetDataObject (text, true);
            }
        }
        #endregion
    }
}
