/*
 * Text placement choices for a flat button: centered or right.
 */
namespace AgentClient.App.ExtendedControls
{
    internal enum FlatButtonTextAlignment
    {
        Centered,
        Right,
    }
}
