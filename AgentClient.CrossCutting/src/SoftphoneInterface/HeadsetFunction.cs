namespace AgentClient.CrossCutting.SoftphoneInterface
{
    /// <summary>
    /// What a headset button does; stored in the settings by its number (see HeadsetAction).
    /// </summary>
    public enum HeadsetFunction
    {
        None = 0,
        Ready = 1,
        Break = 2,
        BreakReady = 3,
        CallAccept = 4,
        CallEnd = 5,
        CallTarget = 6,
        LogIn = 7,
        LogOff = 8,
        LogRegRelogout = 9
    }
}
