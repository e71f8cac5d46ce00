namespace AgentClient.App
{
    /// <summary>
    /// Enumeration über die verschiedenen Größe für Symbole am Arbeitsplatz.
    /// </summary>
    public enum AgentSymbolSize
    {
        /// <summary>
        /// 16 x 16 Pixel
        /// </summary>
        Size16X16,
        /// <summary>
        /// 32 x 32 Pixel
        /// </summary>
        Size32X32,
    }
}
