using System;

namespace ScreenRecording
{
    /// <summary>
    /// The data needed to generate a video has been created
    /// </summary>
    public class ScreenRecorderReadyEventArgs : EventArgs
    {
        private readonly ScreenRecorderOutputType outputType;

        internal ScreenRecorderReadyEventArgs(ScreenRecorderOutputType outputType)
        {
            this.outputType = outputType;
        }

        /// <summary>
        /// the format of the final output
        /// </summary>
        public ScreenRecorderOutputType OutputType
        {
            get { return this.outputType; }
        }
    }
}
