namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Linq;

    public static class StringHelper
    {
        public static string EncodeBase64(string text)
        {
            return Convert.ToBase64String(GlobalConstantValues.EncodingUTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// Gives an empty string for text that is no Base64, logging the failure unless logError is
        /// false.
        /// </summary>
        public static string DecodeBase64(string base64, bool logError = true)
        {
            try
            {
                return GlobalConstantValues.EncodingUTF8.GetString(Convert.FromBase64String(base64 ?? string.Empty));
            }
            catch (FormatException e)
            {
                if (logError)
                {
                    Logger.Logger.ErrorException(e, "DecodeBase64");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// string.Format that never throws: where format and args don't match, the format is given
        /// back with the arguments appended.
        /// </summary>
        public static string SafeFormat(string format, params object[] args)
        {
            if (args == null)
            {
                return format;
            }

            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " [" + string.Join(", ", args.Select(a => a.ToStringOrNull())) + "]";
            }
        }
    }
}
