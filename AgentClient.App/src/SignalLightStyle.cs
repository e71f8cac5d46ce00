/*
 * Signal light styles: one normal style and four embedded variants.
 */
namespace AgentClient.App
{
    public enum SignalLightStyle
    {
        Normal32,
        Embedded14,
        Embedded17,
        Embedded31,
        Embedded40,
    }
}
