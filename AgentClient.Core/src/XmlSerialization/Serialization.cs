using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace AgentClient.Core.XmlSerialization
{
    /// <summary>
    /// Turns settings objects into XML, carried as base64 of its UTF-8 bytes so that no message
    /// separator can occur in it, and back.
    /// </summary>
    public static class Serialization
    {
        public static string SerializeObject(object item)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(item.GetType()).Serialize(writer, item);
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(writer.ToString()));
            }
        }

        /// <summary>
        /// Text that is not base64 or not XML of a T gives an invalid result instead of an error.
        /// </summary>
        public static SerializationResult<T> DeserializeObject<T>(string base64String)
        {
            try
            {
                var xml = Encoding.UTF8.GetString(Convert.FromBase64String(base64String));
                using (var reader = new StringReader(xml))
                {
                    return new SerializationResult<T>(true, (T)new XmlSerializer(typeof(T)).Deserialize(reader));
                }
            }
            catch (Exception)
            {
                return new SerializationResult<T>(false, default(T));
            }
        }
    }
}
