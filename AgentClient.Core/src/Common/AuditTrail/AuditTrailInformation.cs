/*
 * Holds one audit record for sending. Enum values are exposed as ints for the message.
 * TargetIdentifier and Data are stored Base64-encoded from UTF-8 when assigned, so their getters
 * return the encoded text. SourceType is always None.
 */
using System;
using System.Text;

namespace AgentClient.Core.Common.AuditTrail
{
    public class AuditTrailInformation
    {
        public int SourceId
        {
            get { return (int)SourceType; }
        }

        public SourceType SourceType
        {
            get { return SourceType.None; }
        }

        public string SourceIdentifier { get; set; }

        public int TargetId
        {
            get { return (int)TargetType; }
        }

        public TargetType TargetType { get; set; }

        private string targetIdentifier;
        public string TargetIdentifier
        {
            get { return targetIdentifier; }
            // Assigning null throws, because UTF-8 encoding of a null string fails.
            set { targetIdentifier = EncodeBase64(value); }
        }

        public int DataId
        {
            get { return (int)DataType; }
        }

        public DataType DataType { get; set; }

        private string data;
        public string Data
        {
            get { return data; }
            set { data = EncodeBase64(value); }
        }

        private string EncodeBase64(byte[] data)
        {
            string returnValue;
            // The Base64 output needs 4·ceil(n/3) chars, and 4 + 2n always covers it; for n = 3, 4
            // chars are needed and 10 are allocated. outLen trims the string to the chars actually
            // written.
            char[] outArr = new char[4 + data.Length * 2];
            int outLen = Convert.ToBase64CharArray(data, 0, data.Length, outArr, 0);
            returnValue = new string(outArr, 0, outLen);
            return returnValue;
        }

        private string EncodeBase64(string data)
        {
            byte[] tempArray = Encoding.UTF8.GetBytes(data);
            return EncodeBase64(tempArray);
        }
    }
}
