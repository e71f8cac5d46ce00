/*
 * A phone number used as a call target and as a custody item. The constructor records whether the
 * raw text contained '*' as the internal flag, then keeps only digits after turning '+' into "00".
 * The cleaned text serves as name, address and dialable address. ItemId is always 0, so in a
 * custody every phone number shares the same id.
 */
using System;
using System.Text;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public class PhoneNumber : ICallingTarget, ICustodyItem
    {
        private readonly string number;
        private readonly bool internFlag;

        public bool InternFlag
        {
            get { return internFlag; }
        }

        /// <summary>
        /// number must not be null, since Replace is called on it. Example: "+1 (555) 12-34"
        /// becomes "001 (555) 12-34", and keeping only digits gives "0015551234".
        /// </summary>
        public static string CleanPhoneNumber(string number)
        {
            StringBuilder tmpNumber = new StringBuilder();
            number = number.Replace("+", "00");

            char[] numberChars = number.ToCharArray();
            foreach (char c in numberChars)
                if ((c >= '0') && (c <= '9') && (c != '*')) tmpNumber.Append(c);

            return tmpNumber.ToString();
        }

        /// <summary>
        /// Returns the part of completeNumber after the leading number, so "12345" with "123" gives
        /// "45". It throws ArgumentException if completeNumber is shorter or does not start with
        /// number, using ordinal comparison.
        /// </summary>
        public static string GetExtension(string completeNumber, string number)
        {
            if (completeNumber.Length < number.Length)
                throw new ArgumentException("completeNumber to short");

            if (completeNumber.Substring(0, number.Length) != number)
                throw new ArgumentException("completeNumber dosn't starts with number");

            return completeNumber.Substring(number.Length);
        }

        public PhoneNumber(string number)
        {
            // Null becomes empty so that Contains and cleaning do not throw.
            if (string.IsNullOrEmpty(number)) number = string.Empty;

            // The flag is read from the raw text because cleaning removes every '*'.
            internFlag = number.Contains("*");
            this.number = CleanPhoneNumber(number);
        }

        public override string ToString()
        {
            return number;
        }

        public string Name
        {
            get { return number; }
        }

        public AcdTargetType TargetType
        {
            get { return AcdTargetType.Phone; }
        }

        public string Address
        {
            get { return number; }
        }

        public string DialableAddress
        {
            get { return Address; }
        }

        public int ItemId
        {
            get { return 0; }
        }
    }
}
