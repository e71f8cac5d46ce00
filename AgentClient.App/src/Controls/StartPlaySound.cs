/*
 * Delegate that starts sound playback and receives an Action callback.
 */
using System;

namespace AgentClient.App.Controls
{
    public delegate void StartPlaySound(Action callback);
}
