/*
 * Exception that records a message id and the name of the invalid value. Message is rebuilt from
 * both on every read and ignores the base message.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common
{
    public class InvalidValueException : Exception
    {
        private readonly PowerMessageId messageId;
        private readonly string valueName;

        public InvalidValueException(PowerMessageId id, string valueName)
        {
            messageId = id;
            this.valueName = valueName;
        }

        public override string Message
        {
            get { return string.Format("InvalidValueException message:{0} value:{1}", messageId, valueName); }
        }
    }
}
