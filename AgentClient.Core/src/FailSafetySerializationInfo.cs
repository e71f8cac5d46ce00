using System;
using System.Runtime.Serialization;

namespace AgentClient.Core
{
    /// <summary>
    /// Reads a SerializationInfo that may have been written by an older version: a value that is
    /// missing or of another type gives the default instead of an exception.
    /// </summary>
    public class FailSafetySerializationInfo
    {
        private readonly SerializationInfo info;

        public FailSafetySerializationInfo(SerializationInfo info)
        {
            this.info = info;
        }

        public bool GetBoolean(string name, bool defaultValue = false)
        {
            return (bool)GetValue(name, typeof(bool), defaultValue);
        }

        public short GetInt16(string name, short defaultValue = 0)
        {
            return (short)GetValue(name, typeof(short), defaultValue);
        }

        public int GetInt32(string name, int defaultValue = 0)
        {
            return (int)GetValue(name, typeof(int), defaultValue);
        }

        public string GetString(string name, string defaultValue = null)
        {
            return (string)GetValue(name, typeof(string), defaultValue);
        }

        public object GetValue(string name, Type type, object defaultValue)
        {
            try
            {
                return info.GetValue(name, type) ?? defaultValue;
            }
            catch (Exception e) when (e is SerializationException || e is InvalidCastException || e is FormatException)
            {
                return defaultValue;
            }
        }
    }
}
