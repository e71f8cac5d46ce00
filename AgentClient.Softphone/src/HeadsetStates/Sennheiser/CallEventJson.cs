/*
 * One entry of the polled event list; only Event is read.
 */
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  internal class CallEventJson
  {
      public int CallID;
      public string CallType;
      public string Event;
  }
}
