using System;
using System.Globalization;

namespace AgentClient.Core
{
    /// <summary>
    /// Wire format is "&lt;type number&gt;;&lt;text&gt;", for example "1;12345" for makeCall with
    /// the text "12345".
    /// </summary>
    public class PipeSimpleMessage
    {
        public PipeSimpleMessage(MessageType type, string message)
        {
            Type = type;
            Message = message;
            IsValid = true;
        }

        public PipeSimpleMessage(string message)
        {
            // Text that itself contains ';' splits into more than two parts and is marked invalid,
            // and so is an empty type or an empty text. A non-numeric type makes Int32.Parse
            // throw.
            string[] content = message.Split(new[] { Divider }, StringSplitOptions.RemoveEmptyEntries);
            if (content.Length == 2)
            {
                Type = (MessageType)Int32.Parse(content[0]);
                Message = content[1];
                IsValid = true;
            }
            else
            {
                IsValid = false;
            }           
        }

        public bool IsValid { get; private set; }
        public MessageType Type { get; private set; }
        public string Message { get; private set; }


        public string GetMessage()
        {
            return ((int)Type).ToString(CultureInfo.InvariantCulture) + Divider + Message;
        }

        private const string Divider = ";";

        public enum MessageType : int
        {
            unknown = 0,
            makeCall = 1
        }
    }
}
