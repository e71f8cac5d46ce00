namespace AgentClient.App.Forms
{
    /// <summary>
    /// The form settings the client context reads from the cache and hands to the main window.
    /// </summary>
    internal partial class FormMain
    {
        public bool ActivateOnCall { get; set; }

        public bool ActivateOnUms { get; set; }

        public bool ToolbarVisible { get; set; }

        public bool DisableTapi { get; set; }

        public int InternalPhoneNumberLength { get; set; }

        public bool OpenAttachmentsInClientWindow { get; set; }

        public bool SendFormAlwaysOnTop { get; set; }

        public bool DisableClipBoard { get; set; }
    }
}
