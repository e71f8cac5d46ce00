/*
 * Immutable answer value for one element: either a chosen option (option id, text, value) or free
 * text with option id -1. Value equality over all three fields lets ElementResult drop duplicates,
 * and the hash code agrees with that equality.
 */
using System;

namespace AgentClient.Core.Guideline
{
    /// <summary>
    /// Used to save "copies" of PageElementData marking them selected or not
    /// </summary>
    public class ElementResultValue : IEquatable<ElementResultValue>
    {
        private readonly int optionId;
        private readonly string text;
        private readonly string value;

        public ElementResultValue(int optionId, string text, string value)
        {
            this.optionId = optionId;
            this.value = value;
            this.text = text;
        }

        public ElementResultValue(ElementOption elementOption)
        {
            optionId = elementOption.Id;
            text = elementOption.Text;
            value = elementOption.Value;
        }

        public ElementResultValue(string text)
        {
            // -1 marks free text, so ContainsOptionValue is false and HasValue depends only on the
            // text; for example new ElementResultValue("") has no value.
            optionId = -1;            
            value = string.Empty;
            this.text = text;
        }

        public bool ContainsOptionValue
        {
            // Option ids must be positive to count; zero or negative ids read as no option.
            get { return optionId > 0; }
        }

        public bool HasValue
        {
            get { return optionId > 0 || !string.IsNullOrEmpty(text); }
        }

        public string Value
        {
            get { return value; }
        }

        public string Text
        {
            get { return text; }
        }

        public int OptionId
        {
            get { return optionId; }
        }

        public ElementResultValue Clone()
        {
            return new ElementResultValue(optionId, text, value);
        }

        public override string ToString()
        {
            return string.Format("ElementResultValue OptionId={0}, Value={1}, Text={2}",optionId, value, text);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match, so an instance of a derived type never equals a base instance.
            return obj.GetType() == typeof(ElementResultValue) && Equals((ElementResultValue)obj);
        }

        public bool Equals(ElementResultValue other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.optionId == optionId && Equals(other.text, text) && Equals(other.value, value);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked multiply-by-397 and XOR mixing of the same three fields Equals
                // compares; overflow wraps instead of throwing, and null strings add 0.
                int result = optionId;
                result = (result*397) ^ (text != null ? text.GetHashCode() : 0);
                result = (result*397) ^ (value != null ? value.GetHashCode() : 0);
                return result;
            }
        }
    }
}
