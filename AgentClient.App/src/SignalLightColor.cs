/*
 * Colours a signal light can show: grey, green, yellow, red or blue.
 */
namespace AgentClient.App
{
    public enum SignalLightColor
    {
        Grey,
        Green,
        Yellow,
        Red,
        Blue,
    }
}
