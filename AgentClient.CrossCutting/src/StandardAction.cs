namespace AgentClient.CrossCutting
{
    /// <summary>
    /// Event handler shape used to marshal an event onto the UI thread with Control.Invoke.
    /// </summary>
    public delegate void StandardAction<in T>(object sender, T args);

    /// <summary>
    /// Single-value callback used to marshal a value onto the UI thread with Control.Invoke.
    /// </summary>
    public delegate void StandardParameterAction<in T>(T value);
}
