using AgentClient.CrossCutting.Logger;
using System.Drawing.Imaging;

namespace ScreenRecording
{
    public class SimpleScreenshotCreator : ScreenshotCreatorBase
    {
        private readonly ScreenshotSetting screenshotSetting;

        /// <summary>
        /// The null-conditional hands a null list to RunningWindowsAndProcesses when the setting is
        /// null, which then substitutes an empty whitelist. The stored setting stays null, so
        /// ApplicationList below would then throw.
        /// </summary>
        public SimpleScreenshotCreator(ScreenshotSetting screenshotSetting) : base (new RunningWindowsAndProcesses(screenshotSetting?.ApplicationList))
        {
            this.screenshotSetting = screenshotSetting;
        }

        protected override long Imagequality
        {
            // Fixed values for a one-off capture: quality 70, primary screen only, cursor drawn,
            // no trail, taskbar pixelated.
            get { return 70; }
        }

        protected override bool AllScreens
        {
            get { return false; }
        }

        protected override bool RecordMouse
        {
            get { return true; }
        }

        protected override bool RecordMousetrack
        {
            get { return false; }
        }

        protected override bool PixelateTaskbarActive
        {
            get { return true; }
        }

        protected override ApplicationList ApplicationList
        {
            // Reads the setting, not the substituted list, so a null setting throws here.
            get { return screenshotSetting.ApplicationList; }
        }

        protected override System.Drawing.Color MousetrackColor
        {
            get { return System.Drawing.Color.Black; }
        }

        protected override float MousetrackThickness
        {
            get { return 2; }
        }
    }
}
