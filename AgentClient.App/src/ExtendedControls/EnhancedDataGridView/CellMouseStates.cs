namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    /// <summary>
    /// This enum is used to track DataGridViewCell mouse states.
    /// </summary>
    internal enum CellMouseStates
    {
        /// <summary>
        /// Mouse state tracked per cell.
        /// </summary>
        Normal,
        MouseOver,
        MouseDown,
    }
}
