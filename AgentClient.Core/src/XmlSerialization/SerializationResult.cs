namespace AgentClient.Core.XmlSerialization
{
    /// <summary>
    /// Outcome of <see cref="Serialization.DeserializeObject{T}"/>: Valid tells whether Value was
    /// read from the text.
    /// </summary>
    public class SerializationResult<T>
    {
        public SerializationResult(bool valid, T value)
        {
            Valid = valid;
            Value = value;
        }

        public bool Valid { get; private set; }

        public T Value { get; private set; }
    }
}
