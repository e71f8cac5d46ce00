namespace AgentClient.CrossCutting.Logger
{
    /// <summary>
    /// Codes written after '#' at the start of log entries so that readers can filter by them.
    /// 105 (user action) is written as a plain number by TraceUserAction.
    /// </summary>
    public enum LogfileCodes
    {
        Errors = 1,
        Warnings = 2,
        Version = 10,
        FileConfig = 11,
        Debug_StatusCheck_UserInputButton1 = 101,
        Debug_StatusCheck_UserInputNavigation1 = 102,
        Debug_StatusCheck_UserInputKeystroke1 = 103,
        Debug_StatusCheck_UserInputEvent1 = 104,
        Debug_StatusCheck_UserInputControl1 = 106,
        Goto401 = 401
    }
}
