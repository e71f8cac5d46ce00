namespace AgentClient.App.ExtendedControls.ProgressBarEx
{
    /// <summary>
    /// Resource file token for getting the progress.<color>.png pixel used to paint the progress part of progress with images enabled
    /// </summary>
    internal enum ProgressImage
    {
        /// <summary>
        /// Member names match the colour part of the progress.&lt;color&gt;.png resource names, so
        /// renaming one breaks the lookup.
        /// </summary>
        Blue,
        Green,
        Red,
        Yellow
    }
}
