/*
 * Sets the text of the part in a dynamic XML message whose content-type attribute equals the given
 * type, whether textpart holds several parts or one.
 */
using AgentClient.Core.Ums.XSD;
using System.Collections.Generic;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        private void SetText(dynamic dynamicXml, string type, string value)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName(null));

            var textparts = dynamicXml.content.textparts.textpart;

            // Only the first matching part in a collection gets the value.
            if (textparts is IEnumerable<DynamicXml>)
            {
                foreach (dynamic part in textparts)
                {
                    if (part["content-type"] == type)
                    {
                        part.Value = value;
                        return;
                    }
                }
                // With no match, the collection is left unchanged and the single-part check below
                // is skipped.
                return;
            }

            // Reached for a single part.
            if (textparts["content-type"] == type)
                textparts.Value = value;
        }
    }
}
