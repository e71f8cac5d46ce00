namespace AgentClient.App.ExtendedControls.ProgressBar {
    /// <summary>
    /// How to configure the gloss overlay
    /// </summary>
    public enum GlossStyle {
        /// <summary>
        /// Paint the gloss overlay on the top only
        /// </summary>
        Top,

        /// <summary>
        /// Paint the gloss overlay on the bottom only
        /// </summary>
        Bottom,

        /// <summary>
        /// Paint the gloss overlay on the top and bottom half
        /// </summary>
        Both
    }
}
