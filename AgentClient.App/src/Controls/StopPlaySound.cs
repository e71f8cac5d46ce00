/*
 * Parameterless delegate that stops sound playback.
 */
namespace AgentClient.App.Controls
{
    public delegate void StopPlaySound();
}
