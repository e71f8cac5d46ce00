/*
 * Shape of the polled events payload: a list under CallEvents.
 */
using System.Collections.Generic;
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  internal class EventListJson
  {
      public IList<CallEventJson> CallEvents { get; set; }
  }
}
