namespace AgentClient.App.ToolStrips
{
    static class NativeConstants
    {
        /// <summary>
        /// Win32 WM_MOUSEACTIVATE message id and two of its reply codes.
        /// </summary>
        internal const uint WM_MOUSEACTIVATE = 0x0021;
        internal const uint MA_ACTIVATE = 1;
        internal const uint MA_ACTIVATEANDEAT = 2;
    }
}
