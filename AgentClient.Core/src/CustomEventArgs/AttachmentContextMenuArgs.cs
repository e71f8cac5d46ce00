/*
 * Carries which attachment context-menu item was chosen (save as, open or remove) and the
 * attachment control it was chosen on. Both values are fixed at construction and exposed
 * read-only.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class AttachmentContextMenuArgs : EventArgs
    {
        public enum AttachmentContextClicks
        {
            CLICKED_SAVEAS,
            CLICKED_OPEN,
            CLICKED_REMOVE
        }

        private readonly AttachmentContextClicks type;
        /// <summary>
        /// Typed as object, so handlers must cast it to the control type they expect.
        /// </summary>
        private readonly object attachmentControl;

        public AttachmentContextMenuArgs(object attachmentControl, AttachmentContextClicks type)
        {
            this.type = type;
            this.attachmentControl = attachmentControl;
        }

        public AttachmentContextClicks ContextMenuItem { get { return this.type; } }
        public object AttachmentControl { get { return this.attachmentControl; } }
    }
}
