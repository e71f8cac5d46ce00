/*
 * Picks one text body from a dynamic XML message: the first textpart whose content-type equals
 * type, else the first text/html part, else an empty string. Any exception while reading the
 * structure is logged as a warning and also yields an empty string.
 */
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Ums.XSD;
using System;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        private String GetText(dynamic dynamicXml, String type)
        {
            try
            {
                if (dynamicXml.content.textparts == null)
                    return String.Empty;

                foreach (dynamic part in XSD.DynamicXml.GetList(dynamicXml.content.textparts.textpart))
                {
                    if (part["content-type"] == type)
                    {
                        return (string)part.Value;
                    }
                }

                // This fallback pass runs only when no part matched type.
                foreach (dynamic part in XSD.DynamicXml.GetList(dynamicXml.content.textparts.textpart))
                {
                    if (part["content-type"] == "text/html")
                    {
                        return (String)part.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception does not reach the caller.
                Logger.Warn(ex.Message);
            }
            return "";
        }
    }
}
