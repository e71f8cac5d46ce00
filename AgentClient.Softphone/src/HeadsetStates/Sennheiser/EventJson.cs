/*
 * Body for mute requests, holding only the event name to send.
 */
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  internal class EventJson
  {
      public string Event;
      public EventJson(string eventString) {
          Event = eventString;
      }
  }
}
