using System.Drawing;

namespace ScreenRecording
{
    /// <summary>
    /// Passes every recording option straight through from the configuration; a null configuration
    /// makes each of these getters throw when read.
    /// </summary>
    class ScreenshotCreator : ScreenshotCreatorBase
    {
        private readonly RecordingConfiguration config;

        /// <summary>
        /// The region is passed separately rather than read from the configuration, so a caller can
        /// supply one when no configuration exists.
        /// </summary>
        internal ScreenshotCreator
            (RecordingConfiguration config, string picturePath, Rectangle regionSelection, MouseHooks mouseHooks, RunningWindowsAndProcesses windowsAndProcesses)
            : base(picturePath, regionSelection, mouseHooks, windowsAndProcesses)
        {
            this.config = config;
        }

        protected override long Imagequality
        {
            get { return this.config.Imagequality; }
        }

        protected override bool AllScreens
        {
            get { return this.config.AllScreens; }
        }

        protected override bool RecordMouse
        {
            get { return this.config.RecordMouse; }
        }

        protected override bool RecordMousetrack
        {
            get { return this.config.RecordMousetrack; }
        }

        protected override bool PixelateTaskbarActive
        {
            get { return this.config.PixelateTaskbarActive; }
        }

        protected override ApplicationList ApplicationList
        {
            get { return this.config.ApplicationList; }
        }

        protected override Color MousetrackColor
        {
            get { return this.config.MousetrackColor; }
        }

        protected override float MousetrackThickness
        {
            get { return this.config.MousetrackThickness; }
        }
    }
}
