/*
 * Fluent builder for outgoing message text. Append adds integers (converted by
 * OutgoingMessage.Convert) or strings to one shared StringBuilder. After ChangeSeparator has been
 * called, each appended value also gets the separator character after it (Post, the default) or
 * before it (Pre). For example, ChangeSeparator(';').Append("a").Append("b") gives "a;b;" with
 * Post and ";a;b" with Pre.
 */
using System;
using System.Text;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class MessageStringBuilder
    {
        private readonly StringBuilder stringBuilder;
        private bool addSeparator;
        private char separator;
        private SeparatorType separatorType = SeparatorType.Post;

        public MessageStringBuilder()
        {
            stringBuilder = new StringBuilder();
            addSeparator = false;
            // The space is stored, but no separator is written until ChangeSeparator sets
            // addSeparator.
            separator = ' ';
        }

        public MessageStringBuilder Append(int value)
        {
            if (addSeparator && separatorType == SeparatorType.Pre)
                stringBuilder.Append(separator);

            stringBuilder.Append(OutgoingMessage.Convert(value));

            if (addSeparator && separatorType == SeparatorType.Post)
                stringBuilder.Append(separator);

            return this;
        }
        public MessageStringBuilder Append(string value)
        {
            if (addSeparator && separatorType == SeparatorType.Pre)
                stringBuilder.Append(separator);

            stringBuilder.Append(value);

            if (addSeparator && separatorType == SeparatorType.Post)
                stringBuilder.Append(separator);

            return this;
        }

        /// <summary>
        /// Returns the live builder, so changes made through it show up in ToString.
        /// </summary>
        public StringBuilder Data { get { return stringBuilder; } }

        /// <summary>
        /// Only affects values appended afterwards; text already written is not changed.
        /// </summary>
        public void ChangeSeparatorType(SeparatorType type)
        {
            separatorType = type;
        }

        public MessageStringBuilder ChangeSeparator(char separator)
        {
            this.separator = separator;
            addSeparator = true;
            return this;
        }

        public override string ToString()
        {
            return stringBuilder.ToString();
        }
    }
}
