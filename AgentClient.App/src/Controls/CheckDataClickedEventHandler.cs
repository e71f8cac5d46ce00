/*
 * Handler signature for events that carry DataCheckInformationEventArgs.
 */
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls
{
    internal delegate void CheckDataClickedEventHandler(object sender, DataCheckInformationEventArgs args);
}
