namespace AgentClient.App
{
    /// <summary>
    /// Aufzählung über die Symbolgrößen der Ampelsymbole am Monitor.
    /// </summary>
    public enum StateSymbolSize
    {
        /// <summary>
        /// 23 x 20 Pixel
        /// </summary>
        Size23X20 = 1,
    }
}
