/*
 * An immutable pair of a view's uuid and the kind of view event that happened to it.
 */
using System;

namespace AgentClient.Core.ViewProfiles
{
    [Serializable]
    public class ViewEventObject
    {
        public ViewEventObject(string uuid, ViewEventTypes eventType)
        {
            Uuid = uuid;
            EventType = eventType;
        }

        public string Uuid { get; private set; }

        public ViewEventTypes EventType { get; private set; }
    }
}
