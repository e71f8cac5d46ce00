/*
 * Looks up a work item in the transaction's XML by uuid and returns its sent date as a full
 * date/time string. Web messaging channels take the date from chat parts, while other channels
 * read it from the work item's e-mail headers in local time. Any exception is logged and gives an
 * empty string.
 */
namespace AgentClient.Core.Ums
{
    using AgentClient.CrossCutting.Logger;
    using AgentClient.Core.Ums.XSD;

    public partial class EmsTransaction
    {
        public string GetSentDateByUuid(string workitemUuid)
        {
            try
            {
                dynamic workItem = GetWorkItemByUuid(this.dynamicXml, workitemUuid);

                if (EmsChannelSimpleType.WebMessagingInbound == ChannelSimpleType || EmsChannelSimpleType.WebMessagingOutbound == ChannelSimpleType)
                {
                    if ((workItem.content.chatparts != null))
                    {
                        foreach (var chatPart in DynamicXml.GetList(workItem.content.chatparts.chatpart))
                        {
                            if (((chatPart.type != null)
                                        && (chatPart.type.Value == "chatmsg")))
                            {
                                // Only the first chat part typed "chatmsg" counts, so later
                                // messages never change the result.
                                return GetTransactionDateTime(chatPart.payload.message.timestamp.Value).ToString("F");
                            }
                        }
                    }

                    // With no such chat part, the result is the formatted default DateTime rather
                    // than an empty string.
                    return default(System.DateTime).ToString("F");
                }

                WorkitemEMailHeaders workitemHeaders = new WorkitemEMailHeaders(workItem);

                return workitemHeaders.SentDate.LocalDateTime.ToString("F");
            }
            catch (System.Exception exception)
            {
                Logger.ErrorException(exception);
                return string.Empty;
            }
        }
    }
}
