using System;
using System.Windows.Forms;
using AgentClient.Core.Properties;
using AgentClient.Core.Session;
using Newtonsoft.Json;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        // wird eine Transaktion bearbeitet, dann muss der in der Umgebung verfügbare Text zu diesem System hinzugefügt werden
        public void FillClipBoard()
        {
            // Empty or null clipboard text leaves the clipboard untouched, so whatever the agent
            // copied earlier is kept.
            if (!string.IsNullOrEmpty(currentClassificator.ClipboardText))
                ClipboardHelper.SetText(currentClassificator.ClipboardText, 10, 10);

        }

        // bei Telefonate soll es PHONE heißen und bei Chat soll es CHAT heißen
        private string AlternativeSubject
        {
            get
            {
                // Mail gets a fixed placeholder; every other channel uses its enum name in
                // capitals, e.g. phone gives "PHONE" and chat gives "CHAT".
                if (ChannelSimpleType == EmsChannelSimpleType.mail)
                    return "[Kein Betreff]";
                else
                    return ChannelSimpleType.ToString().ToUpperInvariant();
            }
        }

        // bei Telefonate soll es PHONE heißen und bei Chat soll es CHAT heißen
        private string GetAlternativeSubject(dynamic workitemByUuid)
        {
            // A work item without a channel yields an empty subject instead of a placeholder.
            if (workitemByUuid.channel == null) return string.Empty;
            if (workitemByUuid.channel == "mail") return "[Kein Betreff]";

            return workitemByUuid.channel.ToUpperInvariant();
        }

        public string MessageId => incomingWorkitemEMailHeaders.MessageId;

        public string References => incomingWorkitemEMailHeaders.References;

        public EmsChannelSimpleType ChannelSimpleType
        {
            get
            {
                EmsChannelSimpleType channel;
                // A new mail is checked before the work item channel and always wins.
                if (isNewMail) return EmsChannelSimpleType.newmail;
                // Matching ignores case, so "Chat" or "CHAT" both parse; an unknown or missing
                // channel falls through to mail.
                if (Enum.TryParse(workitem.channel, true, out channel)) return channel;

                return EmsChannelSimpleType.mail;
            }
        }

        public string SentDate
        {
            get
            {
                // Format "F" uses the current culture's full date and long time pattern.
                return (AcdSession.GetUserTimeFromLocalTime(incomingWorkitemEMailHeaders.SentDate.LocalDateTime)).ToString("F");
            }
        }
    }
}
