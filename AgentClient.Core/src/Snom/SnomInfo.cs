/*
 * Holds the connection settings for a Snom phone and converts them to and from a single Base64
 * string of ASCII text. In that string six fields are joined by Separator: phone address, phone
 * port, web user, web password, admin PIN and own port. The string constructor reverses ToString,
 * and IsValid records whether parsing succeeded.
 */
using System;

namespace AgentClient.Core.Snom
{
    public class SnomInfo
    {
        private const string Separator = "@KEY@";

        public SnomInfo()
        {
            IsValid = false;
        }

        /// <summary>
        /// Input that is not valid Base64, lacks any of the six parts, or holds a port that is not
        /// a number from 0 to 65535 ends in the catch with IsValid false. Fields parsed before the
        /// failure keep their values.
        /// </summary>
        public SnomInfo(string regKey)
        {
            try
            {
                byte[] regKeyBytes = Convert.FromBase64String(regKey);
                string valueString = System.Text.Encoding.ASCII.GetString(regKeyBytes);
                string[] values = valueString.Split(new[] { Separator }, StringSplitOptions.None);
                // A string with no separator yields one part and is marked invalid without
                // throwing.
                if (values.Length > 1)
                {
                    SnomIp = values[0];
                    SnomPort = Convert.ToUInt16(values[1]);
                    WebUser = values[2];
                    WebPwd = values[3];
                    AdminPin = values[4];
                    OwnPort = Convert.ToUInt16(values[5]);
                    IsValid = true;
                }
                else
                    IsValid = false;
            }
            catch
            {
                IsValid = false;
            }
        }

        public string SnomIp { get; set; }
        public ushort SnomPort { get; set; }
        public string WebUser { get; set; }
        public string WebPwd { get; set; }
        public string AdminPin { get; set; }
        public ushort OwnPort { get; set; }
        public bool IsValid { get; set; }

        public override string ToString()
        {
            var displayValue = SnomIp + Separator + SnomPort + Separator + WebUser + Separator + WebPwd + Separator + AdminPin + Separator + OwnPort;
            byte[] displayBytes = System.Text.Encoding.ASCII.GetBytes(displayValue);
            return Convert.ToBase64String(displayBytes);
        }
    }
}
