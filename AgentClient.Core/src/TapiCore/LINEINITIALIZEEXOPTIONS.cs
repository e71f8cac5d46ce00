namespace AgentClient.Core.TapiCore;

/// <summary>
/// How TAPI hands an application its messages.
/// </summary>
public enum LINEINITIALIZEEXOPTIONS {
        USEHIDDENWINDOW   = 1,
        USEEVENT          = 2,
        USECOMPLETIONPORT = 3
}
