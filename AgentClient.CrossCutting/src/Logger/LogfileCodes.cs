namespace AgentClient.CrossCutting.Logger
{
    /// <summary>
    /// Numbers written after '#' at the start of log entries so that readers can filter by them;
    /// other code writes such numbers directly (105 for a user action, 404, ...).
    /// </summary>
    public static class LogfileCodes
    {
        public const int Errors = 1;
        public const int Warnings = 2;
        public const int Version = 10;
        public const int FileConfig = 11;
        public const int Debug_StatusCheck_UserInputButton1 = 101;
        public const int Debug_StatusCheck_UserInputNavigation1 = 102;
        public const int Debug_StatusCheck_UserInputKeystroke1 = 103;
        public const int Debug_StatusCheck_UserInputEvent1 = 104;
        public const int Debug_StatusCheck_UserInputControl1 = 106;
        public const int Goto401 = 401;
    }
}
