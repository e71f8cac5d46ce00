namespace AgentClient.CrossCutting.Util.Helper
{
    /// <summary>
    /// Imported statically by the e-mail transactions; none of its members is called yet.
    /// </summary>
    public static class ExceptionHandler
    {
    }
}
