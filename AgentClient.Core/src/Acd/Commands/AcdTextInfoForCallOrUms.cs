using System.Text;

using AgentClient.Core.Enums;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Incoming text information for calls or UMS Message
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdTextInfoForCallOrUms)]
    public class AcdTextInfoForCallOrUms :
        PowerMessage
    {
        private readonly string callOrUmsInformation;
        private readonly bool showInClient;
        private readonly bool copyToClipboard;
        private readonly InformationType informationType;

        /// <summary>
        /// Incoming text information for calls or UMS Message.
        /// </summary>
        /// <param name="header">message header</param>
        /// <param name="data">message data</param>
        public AcdTextInfoForCallOrUms(PowerHeader header, string data)
            : base(header)
        {
            // Fields arrive in fixed order: text, show flag, clipboard flag, information type.
            DataItems dataItems = new DataItems(data, 0, false);
            callOrUmsInformation = dataItems[0].GetString(string.Empty);
            // Missing fields fall back per item: not shown in the client, but copied to the
            // clipboard unless the server says otherwise.
            showInClient = dataItems[1].GetBool(false);
            copyToClipboard = dataItems[2].GetBool(true);
            // A missing type reads as 0 and is cast without range checks, so unknown numbers pass
            // through as undefined InformationType values.
            informationType = (InformationType)dataItems[3].GetInt(0);
        }
        /// <summary>
        /// Information for what the Information comes(UMS/Call)
        /// </summary>
        public InformationType InformationType
        {
            get { return informationType; }
        }
        /// <summary>
        /// Defines if information should copy into Clippboard.
        /// </summary>
        public bool CopyToClipboard
        {
            get { return copyToClipboard; }
        }
        /// <summary>
        /// Defines if information was shown in Callinformation field on the notification.
        /// </summary>
        public bool ShowInClient
        {
            get { return showInClient; }
        }
        /// <summary>
        /// Information which should showen in Callinformation field or Clippbord.
        /// </summary>
        public string CallOrUmsInformation
        {
            get { return callOrUmsInformation; }
        }
    }
}
