/*
 * Holds one cached client entry: a name, a timestamp and a setting kept as a serialized string.
 * The class is marked serializable so the whole entry can be persisted and restored as a unit. All
 * three values are read and written through plain properties.
 */
namespace AgentClient.Core.Common.ClientCache
{
    using System;

    [Serializable]
    public class ClientCacheItem
    {
        private string name;
        private DateTime timeStamp;
        private string serializedSetting;

        /// <summary>
        /// Leaves every field at its default: Name and SerializedSetting are null and TimeStamp is
        /// DateTime.MinValue until the setters are used.
        /// </summary>
        public ClientCacheItem()
        {
        }

        public ClientCacheItem(string name, DateTime timeStamp, string serializedSetting)
        {
            this.name = name;
            this.timeStamp = timeStamp;
            this.serializedSetting = serializedSetting;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        public string SerializedSetting
        {
            get
            {
                return serializedSetting;
            }
            set
            {
                serializedSetting = value;
            }
        }
    }
}
