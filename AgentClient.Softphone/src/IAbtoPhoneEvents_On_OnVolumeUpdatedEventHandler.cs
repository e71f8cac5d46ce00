/*
 * Delegate for a volume update, where IsMicrophone is passed as an int, not a bool.
 */
namespace AgentClient.Softphone
{
public delegate void _IAbtoPhoneEvents_OnVolumeUpdatedEventHandler(int IsMicrophone, int level);
}
