/*
 * Holds what the command line supplied at startup: optional login data, an optional debug file,
 * and a click-to-dial message built when a phone number is given.
 */
using System.IO;
using AgentClient.Core;

namespace AgentClient.App
{
    public class StartUpInfo
    {
        public StartUpInfo(StartUpLoginInfo startupInfo, string fileName, string clickDialPhonenumber)
        {
            LoginInfo = startupInfo;

            // An invalid path makes the FileInfo constructor throw, and the catch turns that into
            // no debug file.
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    DebugFile = new FileInfo(fileName);
                }
                else
                {
                    DebugFile = null;
                }
            }
            catch
            {
                DebugFile = null;
            }

            if (!string.IsNullOrEmpty(clickDialPhonenumber))
            {
                // make click to dial behaviour
                ProtocolMessage = new PipeSimpleMessage(PipeSimpleMessage.MessageType.makeCall, clickDialPhonenumber);
            }
        }

        public static StartUpInfo CreateEmpty()
        {
            // A null login, an empty file name and an empty number give an instance whose Has
            // properties are all false.
            return new StartUpInfo(null, "", "");
        }

        public bool HasLoginInfo => LoginInfo != null;

        public StartUpLoginInfo LoginInfo { get; }

        public bool HasDebugFile => DebugFile != null && DebugFile.FullName.Length > 1;

        public FileInfo DebugFile { get; }

        public PipeSimpleMessage ProtocolMessage { get; }

        public bool HasProtocolData => ProtocolMessage != null && ProtocolMessage.IsValid;
    }
}
