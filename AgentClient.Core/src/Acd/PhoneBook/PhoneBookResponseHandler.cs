/*
 * Callback for phone book replies that, unlike most handlers here, takes no sender.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd.PhoneBook
{
    public delegate void PhoneBookResponseHandler(PhoneBookResponseEventArgs args);
}
