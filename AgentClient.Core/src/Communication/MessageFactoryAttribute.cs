/*
 * Abstract attribute base obliging subclasses to supply one integer, SignificantProperty.
 */
using System;

namespace AgentClient.Core.Communication
{
    public abstract class MessageFactoryAttribute : Attribute
    {
        public abstract int SignificantProperty { get; }
    }
}
