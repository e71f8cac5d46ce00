namespace AgentClient.CrossCutting.DllImports
{
    using System.Runtime.InteropServices;

    public static class DllImportIphlpapi
    {
        [DllImport("iphlpapi.dll")]
        public static extern uint GetBestInterface(uint dwDestAddr, ref uint pdwBestIfIndex);
    }
}
