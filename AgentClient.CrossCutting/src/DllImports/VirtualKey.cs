namespace AgentClient.CrossCutting.DllImports
{
    /// <summary>
    /// Windows virtual-key codes; both the short and the VK_ names are used.
    /// </summary>
    public enum VirtualKey : ushort
    {
        Shift = 0x10,
        Control = 0x11,
        VK_SHIFT = Shift,
        VK_CONTROL = Control
    }
}
