/*
 * Renders one work item, looked up by UUID in the transaction's dynamic XML, as HTML. For chat and
 * WhatsApp channels it builds a page from the chat messages, with each header colored by message
 * direction. For other channels it returns the item's text/html content, or plain text when that
 * content is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Ums.XSD;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        public string GetHtmlTextByUuid(string workitemUuid)
        {

            // The lookup searches the field this.dynamicXml; the result goes into a local variable
            // that hides the field from here on.
            dynamic dynamicXml = GetWorkItemByUuid(this.dynamicXml, workitemUuid);

            if ((ChannelSimpleType == EmsChannelSimpleType.chat) || (ChannelSimpleType == EmsChannelSimpleType.whatsapp))
            {
                // With no chatparts element the method returns an empty string, not an empty HTML
                // page.
                if (dynamicXml.content.chatparts == null)
                {
                    return String.Empty;
                }
                else
                {
                    StringBuilder htmlMessageBody = new StringBuilder();
                    htmlMessageBody.Append("<html><body>");
                    
                    foreach (dynamic chatPart in ((IEnumerable)DynamicXml.GetList(dynamicXml.content.chatparts.chatpart)))
                    {
                        // Parts with no type or with a type other than chatmsg are skipped.
                        if (chatPart.type != null && chatPart.type.Value == "chatmsg")
                        {
                            var chatMessage = chatPart.payload.message;

                            DateTime timestamp = GetTransactionDateTime(chatMessage.timestamp.Value);

                            // Only the role "agent" counts as outgoing, and any other role is
                            // treated as incoming.
                            var chatUser = new EmsChatUser(chatPart.payload.person.lastname.Value, chatPart.payload.person.role.Value == "agent" ? ChatDirection.Out : ChatDirection.In);
                            // The header shows the local time in the short "g" format and the
                            // HTML-encoded name.
                            htmlMessageBody.Append(String.Format("<font color=\"{2}\">{0} {1}:</font>", timestamp.ToLocalTime().ToString("g"), WebUtility.HtmlEncode(chatUser.Name), chatUser.Direction == ChatDirection.In ? ChatColorIn : ChatColorOut));
                            htmlMessageBody.Append(WebUtility.HtmlEncode((string)chatMessage.content.Value));
                            htmlMessageBody.Append("<br>");
                        }
                    }
                    htmlMessageBody.Append("</body></html>");
                    return htmlMessageBody.ToString();
                }
            }
            else{

                string retVal = GetText(dynamicXml, "text/html");
                // A null or empty text/html result falls back to plain text.
                if (String.IsNullOrEmpty(retVal))
                {
                    retVal = GetPlainText(dynamicXml);
                }
                return retVal;
            }

        }
    }
}
