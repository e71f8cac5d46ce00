/*
 * Process-wide constants for the client: two registry key paths, one of them the Wow6432Node view
 * that 32-bit programs use on 64-bit Windows, a 24-hour date-time format string, two text
 * encodings and an array of twelve control characters used as message separators. One flag is a
 * mutable static field, so every reader sees whatever value was last written to it.
 */
namespace AgentClient.CrossCutting
{
    using System.Text;

    public static class GlobalConstantValues
    {
        public const string AgentClientRegistryKey = @"Software\telviTix\AgentClient";

        public const string AgentClientRegistryWow6432NodeKey = @"Software\Wow6432Node\telviTix\AgentClient";

        public const string CommonDataTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static bool IsAsSupportingNewStammdata = false;

        /// <summary>
        /// Code page 1252 is a single-byte Windows encoding, so characters outside it cannot
        /// round-trip; EncodingUTF8 is the variant that can.
        /// </summary>
        public static readonly Encoding Encoding = Encoding.GetEncoding(1252);

        public static readonly Encoding EncodingUTF8 = Encoding.GetEncoding("utf-8");

        public static readonly char[] MessageSeparator =
        {
            (char)0x00, (char)0x01, (char)0x02, (char)0x03,
            (char)0x04, (char)0x05, (char)0x06, (char)0x07,
            (char)0x08, (char)0x09, (char)0x10, (char)0x11
        };
    }
}
