using System;
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// This attribute must be set on message classes for the message factory to work
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    [MeansImplicitUse]
    public class PowerMessageAttribute : MessageFactoryAttribute
    {
        private PowerMessageId messageId;

        public PowerMessageId MessageId
        {
            get { return this.messageId; }
            set { this.messageId = value; }
        }

        /// <summary>
        /// The message id as an integer, which is the key FabricateMessage looks up.
        /// </summary>
        public override int SignificantProperty
        {
            get { return (int)this.messageId; }
        }
    }
}
