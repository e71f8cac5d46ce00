/*
 * Exception for an invalid source list. The parameterless form takes its message from
 * BindingResources, and the serialization constructor lets it be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace AgentClient.Core.BindingListView
{
    [Serializable]
    public class InvalidSourceListException : Exception
    {
        public InvalidSourceListException()
            : base(BindingResources.InvalidSourceList)
        {
        }

        public InvalidSourceListException(string message)
            : base(message)
        {
        }

        public InvalidSourceListException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
