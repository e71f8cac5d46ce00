using System;
using System.Windows.Forms;

namespace AgentClient.Core
{
    public class ClipboardMonitor : IDisposable
    {
        public event ClipboardChangedEventHandler ClipboardChanged;
    
        public ClipboardMonitor()
        {
        }

        private void HandleClipboardDataChanged(object sender, EventArgs args)
        {
            IDataObject iData = Clipboard.GetDataObject();

           if (ClipboardChanged != null)
                 ClipboardChanged(this, new ClipboardChangedEventArgs(iData));

        }



       
        /// <summary>
        /// Copies the current selection by sending Ctrl+C, reports the copied data, then restores
        /// the clipboard. SendWait blocks until the target application has processed the keys.
        /// </summary>
        public void StartClipboard()
        {
            var oldClipboard = Clipboard.GetDataObject();

            SendKeys.SendWait("^c"); // simulate control-c instead..

            var newClipboard = Clipboard.GetDataObject();
        
            if (ClipboardChanged != null)
                ClipboardChanged(this, new ClipboardChangedEventArgs(newClipboard));
            //set the old data back as we dont want to break the store..
            Clipboard.SetDataObject(oldClipboard);
        }


        public void Dispose()
        {
        }
    }
}
