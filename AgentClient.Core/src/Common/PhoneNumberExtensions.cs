namespace AgentClient.Core.Common
{
    public static class PhoneNumberExtensions
    {
        /// <summary>
        /// PhoneNumber.CleanPhoneNumber called on the text itself.
        /// </summary>
        public static string CleanPhoneNumber(this string number)
        {
            return PhoneNumber.CleanPhoneNumber(number);
        }
    }
}
