namespace ScreenRecording
{
    /// <summary>
    /// Settings used to take a screenshot
    /// </summary>
    public class ScreenshotSetting
    {
        /// <summary>
        ///     Represents an screenshot-configuration with applicationlist
        /// </summary>
        /// <param name="applicationList">An instance from ApplicationList</param>
        protected ScreenshotSetting(ApplicationList applicationList)
        {
            // Supplying a list always forces List mode, whatever mode the caller might expect.
            this.applicationList = applicationList;
            this.screenshotMode = ScreenshotModeValues.List;
        }

        /// <summary>
        ///  Represents an screenshot-configuration with varying screenshotoption
        /// </summary>
        /// <param name="mode">The screenshot mode</param>
        public ScreenshotSetting(ScreenshotModeValues mode)
        {
            // A mode chosen directly never carries application names; the list is always the empty
            // None list.
            this.applicationList = ApplicationList.Empty;
            this.screenshotMode = mode;
        }

        /// <summary>
        /// Represents an empty screenshot-configuration
        /// </summary>
        protected ScreenshotSetting()
        {
            // Used by derived settings that need neither a mode nor a list.
            this.applicationList = ApplicationList.Empty;
            this.screenshotMode = ScreenshotModeValues.None;
        }

        /// <summary>
        ///     An instance from screenshotMode
        /// </summary>
        public ScreenshotModeValues ScreenshotMode
        {
            get { return this.screenshotMode; }
        }

        /// <summary>
        /// An instance from ApplicationList
        /// </summary>
        internal ApplicationList ApplicationList
        {
            get { return this.applicationList; }
        }


        /// <summary>
        /// Both fields are set once per constructor and never change afterwards.
        /// </summary>
        readonly ScreenshotModeValues screenshotMode;
        readonly ApplicationList applicationList;
    }
}
