/*
 * Delegate for a tone-received event, where the tone comes as a raw int, not an enum.
 */
namespace AgentClient.Softphone
{
public delegate void _IAbtoPhoneEvents_OnToneReceivedEventHandler(int tone, int connectionId, int lineId);
}
