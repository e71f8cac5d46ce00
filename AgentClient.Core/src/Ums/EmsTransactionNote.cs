/*
 * Stores a note's text with a creation time that is built from a Unix-epoch seconds value and
 * passed through AcdSession.GetUserTime, and renders both as a dashed text block.
 */
using System;
using System.Text;

using HtmlAgilityPack;

using AgentClient.Core.Session;
using AgentClient.Core.Ums.XSD;
using Microsoft.CSharp.RuntimeBinder;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace AgentClient.Core.Ums
{
    #region EmsTransactionNote

    public class EmsTransactionNote
    {
        public EmsTransactionNote(string text, ulong timestamp)
        {
            Text = text;
            CreateTime = new DateTime(1970, 1, 1);
            // The timestamp counts seconds from 1970-01-01 with an unspecified DateTimeKind, so
            // 86400 gives 1970-01-02 00:00 before GetUserTime converts it.
            CreateTime = AcdSession.GetUserTime(CreateTime.AddSeconds(timestamp));
        }

        public string Text
        {
            get;
            private set;
        }

        public DateTime CreateTime
        {
            get;
            private set;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("----------------------");
            sb.AppendLine("Text:    \t" + this.Text);
            // CreateTime uses DateTime's default ToString, so its format follows the current
            // culture.
            sb.AppendLine("Zeit:   \t" + this.CreateTime);
            sb.AppendLine("----------------------");
            return sb.ToString();
        }
    }
    #endregion
}
