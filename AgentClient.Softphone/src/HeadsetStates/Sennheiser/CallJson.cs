/*
 * Call request body: the id is sent as a string and the direction is always Incoming.
 */
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  internal class CallJson
  {
      public string CallDirection;
      public string CallID;

      public CallJson(int callId) {
          CallDirection = "Incoming";
          CallID = callId.ToString();
      }
  }
}
