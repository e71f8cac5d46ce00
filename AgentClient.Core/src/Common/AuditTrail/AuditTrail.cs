/*
 * Builds audit-trail records from free text and sends each one to the server as an
 * AuditTrailAppend message. Append chooses a parser by AuditType. HTTP-request and shell-execute
 * text is read as a URI, or split at the first space when it isn't one. The other listed types
 * wrap the text unchanged under a target type. None and unlisted types, as well as empty text,
 * send nothing. Any failure while building or sending is logged together with the text and is not
 * rethrown.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.CrossCutting.Logger;

using System;


namespace AgentClient.Core.Common.AuditTrail
{
    public class AuditTrailAppend : OutgoingMessage
    {
        private readonly int agentId;
        private readonly AuditTrailInformation info;

        public AuditTrailAppend(int agentId, AuditTrailInformation info)
            : base(PowerMessageId.AuditTrailAdd)
        {
            this.agentId = agentId;
            this.info = info;
        }

        /// <summary>
        /// Produces the wire form as three id/value pairs: source id with an empty identifier,
        /// target id with identifier, and data type id with data. S[4] joins each id to its value,
        /// and S[3] separates the pairs.
        /// </summary>
        public override string Data
        {
            get
            {
                var data = string.Empty;
                data += Convert(info.SourceId) + S[4] + S[3];
                data += Convert(info.TargetId) + S[4] + info.TargetIdentifier + S[3];
                data += Convert(info.DataId) + S[4] + info.Data;
                return data;
            }
        }
    }

    public static class AuditTrail
    {
        public static void Append(Agent agent, AuditType type, string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            AuditTrailInformation info = null;
            try
            {
                switch (type)
                {
                    case AuditType.None:
                        break;
                    case AuditType.HttpRequest:
                        info = LogHttpRequest(text);
                        break;
                    case AuditType.ShellExcecuteCall:
                        info = LogHttpRequest(text);
                        break;
                    case AuditType.Clipboard:
                        info = LogText(TargetType.Clipboard, text);
                        break;
                    case AuditType.CynonexApi:
                        info = LogText(TargetType.CynonexApi, text);
                        break;
                    case AuditType.Textmodule:
                        info = LogText(TargetType.LogfileWritten, text);
                        break;
                    case AuditType.LogfileWritten:
                        info = LogText(TargetType.LogfileWritten, text);
                        break;
                    default:
                        break;
                }

                // info is still null for None and unlisted types, and SendMessage then skips
                // sending.
                SendMessage(agent, info);
            }
            catch (Exception e)
            {
                Logger.Error("Daten konnten nicht in den Audit-Trail geschrieben werden: " + text);
                Logger.ErrorException(e);
            }
        }

        public static void Append(Agent agent, ShellExecuteCall shellCall)
        {
            // Shell calls reuse the HTTP-request path, so a file that parses as a URI is logged as
            // an HTTP request and anything else as a shell execute.
            Append(agent,AuditType.HttpRequest, shellCall.File);
        }

        private static AuditTrailInformation LogHttpRequest(string text)
        {
            AuditTrailInformation info = new AuditTrailInformation();
            try
            {
                Uri uri = new Uri(text);
                info.TargetType = TargetType.HttpRequest;
                // The port, user info and fragment are dropped here; only the scheme and host
                // identify the target, and PathAndQuery becomes the data.
                info.TargetIdentifier = uri.Scheme + "://" + uri.Host;
                info.DataType = DataType.Url;
                info.Data = uri.PathAndQuery;
            } catch(UriFormatException)
            {
                // Text that is not a URI is split after the first space. "tool.exe arg1 arg2"
                // gives the identifier "tool.exe " (trailing space included) and the data "arg1
                // arg2". With no space, pos is -1, so the identifier is empty and the data is the
                // whole text.
                int pos = text.IndexOf(' ');
                string firstPart = text.Substring(0, pos + 1);
                string secondPart = text.Substring(pos + 1);
                info.TargetType = TargetType.ShellExecute;
                info.TargetIdentifier = firstPart;
                info.DataType = DataType.Text;
                info.Data = secondPart;
            }

            return info;
        }

        private static AuditTrailInformation LogText(TargetType targetType, string text)
        {
            AuditTrailInformation info = new AuditTrailInformation();
            info.TargetType = targetType;
            info.TargetIdentifier = targetType.ToString();
            info.DataType = DataType.Text;
            info.Data = text;

            return info;
        }

        private static void SendMessage(Agent agent, AuditTrailInformation info)
        {
            if (info != null)
            {
                // The agent id is read at send time through the delegate, not when the record is
                // built.
                agent.Send(new AuditTrailAppend(agent.GetAgentId.Invoke(), info));
            }
        }
    }
}
