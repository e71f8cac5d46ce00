/*
 * Holds one log entry (text, level, local time stamp and thread id) and renders it either as a
 * readable line or as an AES-encrypted Base64 line. Logger creates these objects, keeps them in
 * its list and calls ToString when exporting. The AES object and the hash object are static, so
 * every entry of the process is encrypted with the one key and IV that InitializeEncryption
 * creates.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using AgentClient.CrossCutting.Helper;

namespace AgentClient.CrossCutting.Logger
{
    public class LogReport
    {
        StringBuilder report;
        Levels level;
        DateTime timeStamp;
        int threadId;

        static Aes aes;
        static HashAlgorithm hmacAlgo;

        internal enum Levels { Trace, Debug, Info, Warn, Error, Fatal } //sorted by importance, do not change order

        internal LogReport(string report, Levels level)
        {
            // If building the entry throws, the failure is logged through Logger.ErrorException,
            // which builds a separate report, and IsValid stays false so that Logger.Store drops
            // this one.
            try
            {
                this.Report = new StringBuilder(report);
                this.Level = level;
                this.TimeStamp = DateTime.Now.ToLocalTime();
                this.ThreadId = Thread.CurrentThread.ManagedThreadId;
                IsValid = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                IsValid = false;
            }
        }

        internal LogReport(string reportFormat, Levels level, params object[] arg)
        {
            try
            {
                // The arguments are merged through StringHelper.SafeFormat; the plain-text
                // constructor above takes its text verbatim, so braces in it need no escaping.
                this.Report = new StringBuilder(StringHelper.SafeFormat(reportFormat, arg));
                this.Level = level;
                this.TimeStamp = DateTime.Now.ToLocalTime();
                this.ThreadId = Thread.CurrentThread.ManagedThreadId;
                IsValid = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                IsValid = false;
            }
        }

        internal void Add(string addReport)
        {
            this.Report.Append(addReport);
        }

        /// <summary>
        /// The entry is changed in place and the same instance is returned, so "report += text"
        /// appends to the existing StringBuilder; a null report stays null.
        /// </summary>
        public static LogReport operator +(LogReport logReport, string addReport)
        {
            if (logReport != null)
            {
                logReport.Add(addReport);
            }
            return logReport;
        }

        #region Properties

        internal StringBuilder Report
        {
            get { return report; }
            private set { report = value; }
        }

        internal Levels Level
        {
            get { return level; }
            private set { level = value; }
        }

        internal DateTime TimeStamp
        {
            get { return timeStamp; }
            private set { timeStamp = value; }
        }

        internal int ThreadId
        {
            get { return threadId; }
            private set { threadId = value; }
        }

        internal bool IsValid { get; private set; }

        /// <summary>
        /// Formatted log file entry without encryption.
        /// </summary>
        /// <returns></returns>
        public string ToUnencryptedString()
        {
            // The thread id is padded to three digits (7 becomes 007) and the level is printed by
            // its enum name; control characters and line breaks are then replaced, and if that
            // fails the unreplaced line is kept.
            string formatedString = String.Format("{0} Thread={1} [{2}] {3}", TimeStamp.ToString("dd.MM HH:mm:ss.fff"), ThreadId.ToString("000"), Level, Report);
            try
            {
                formatedString = Logger.ReplaceSeparators(formatedString);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return formatedString;
        }

        /// <summary>
        /// Encrypted or as emergency log file entry the exceptionmessage.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The encrypted plaintext is the Base64 SHA-256 of the line, always 44 characters,
            // followed by the line itself, so after decrypting, the first 44 characters can be
            // compared with a fresh hash of the rest. On any failure, the exception message and
            // stack trace are returned in plain text instead.
            string formatedString = ToUnencryptedString();

            try
            {
                InitializeEncryption();
                formatedString = Logger.EncryptStringWithAes(GetMacHashBase64(formatedString) + formatedString, aes);
            }
            catch (Exception ex)
            {
                formatedString = String.Format("Exception: {0}{1}Stacktrace: {2} ", ex.Message, Environment.NewLine, ex.StackTrace);
            }
            return formatedString;
        }

        /// <summary>
        /// Sets encryption if not already set.
        /// </summary>
        public static void InitializeEncryption()
        {
            // Only the first call creates the key; later calls keep it, so one key header written
            // by Logger matches every entry.
            if (aes == null)
            {
                aes = Logger.CreateAes();
                hmacAlgo = new SHA256Cng();
            }
        }

        /// <summary>
        /// Secures the string.
        /// </summary>
        /// <param name="str">The string str.</param>
        /// <returns>SHA-256 hash as Base64 string.</returns>
        string GetMacHashBase64(string str)
        {
            // hmacAlgo must already exist, which ToString ensures by calling InitializeEncryption
            // first; the digest is a plain SHA-256 of the UTF-8 bytes, computed without a key.
            return Convert.ToBase64String(hmacAlgo.ComputeHash(Encoding.UTF8.GetBytes(str)));
        }
        #endregion Properties
    }
}
