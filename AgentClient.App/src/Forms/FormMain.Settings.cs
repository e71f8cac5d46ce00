namespace AgentClient.App.Forms
{
    /// <summary>
    /// The form settings the client context reads from the cache and hands to the main window; each
    /// keeps its menu item checked to match.
    /// </summary>
    internal partial class FormMain
    {
        public bool ActivateOnCall
        {
            get { return activateOnCall; }
            set { activateOnCall = value; activateOnCalToolStripMenuItem.Checked = value; }
        }

        public bool ActivateOnUms
        {
            get { return activateOnUms; }
            set { activateOnUms = value; activateOnUmsToolStripMenuItem.Checked = value; }
        }

        public bool ToolbarVisible
        {
            get { return toolbarVisible; }
            set { toolbarVisible = value; EnsureToolStripVisibility(); }
        }

        public bool DisableTapi
        {
            get { return disableTapiToolStripMenuItem.Checked; }
            set
            {
                disableTapiToolStripMenuItem.Checked = value;
                if (AcdSession != null) AcdSession.DisableTapi = value;
            }
        }

        public int InternalPhoneNumberLength
        {
            get { return currentSession.InternalPhoneNumberLength; }
            set { currentSession.InternalPhoneNumberLength = value; }
        }

        public bool OpenAttachmentsInClientWindow
        {
            get { return openAttachmentsInClientWindow; }
            set
            {
                openAttachmentsInClientWindow = value;
                openAttachmentsInClientWindowToolStripMenuItem.Checked = value;
                if (AcdSession != null) AcdSession.OpenAttachmentsInClientWindow = value;
            }
        }

        public bool SendFormAlwaysOnTop
        {
            get { return sendFormAlwaysOnTop; }
            set
            {
                sendFormAlwaysOnTop = value;
                sendFormAlwaysOnTopToolStripMenuItem.Checked = value;
                if (acdFormManager != null) acdFormManager.EmsSendFormAlwaysOnTop = value;
            }
        }

        public bool DisableClipBoard
        {
            get { return menuItemAutoClipBoard.Checked; }
            set
            {
                menuItemAutoClipBoard.Checked = value;
                if (AcdSession != null) AcdSession.DisableClipBoard = value;
            }
        }
    }
}
