using System;

namespace ScreenRecording
{
    /// <summary>
    /// An error occurred while recording or creating the video
    /// </summary>
    public class ScreenRecorderErrorEventArgs : EventArgs
    {
        public ScreenRecorderErrorEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception
        {
            get; private set;
        }
    }
}
