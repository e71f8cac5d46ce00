namespace AgentClient.CrossCutting.Logger
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public static class CloneManager
    {
        /// <summary>
        /// Deep copy through serialization; the type must be serializable.
        /// </summary>
        public static T Clone<T>(T source)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
