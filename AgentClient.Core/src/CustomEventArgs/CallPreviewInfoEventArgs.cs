/*
 * Delivers a dialer CallPreviewInfo to event handlers; the constructor stores the reference once
 * and a read-only property exposes it.
 */
using System;
using AgentClient.Core.Dialer.CallPreview;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallPreviewInfoEventArgs : EventArgs
    {
        private readonly CallPreviewInfo previewInfo;

        public CallPreviewInfoEventArgs(CallPreviewInfo previewInfo)
        {
            this.previewInfo = previewInfo;
        }

        public CallPreviewInfo PreviewInfo
        {
            get {
                return previewInfo;
            }
        }
    }
}
