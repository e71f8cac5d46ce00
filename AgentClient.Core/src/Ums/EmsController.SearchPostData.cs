/*
 * Builds the XML post body for a field search: a new functional-field-history document gets one
 * field entry carrying the given uuid and contains value, then is serialized with ToXML.
 */
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Ums.XSD;
using System;

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
        private string generatePostdataForSearch(string uuid, string value)
        {
            string postdata = string.Empty;
            dynamic xsd = DynamicXml.CreateNewFunctionalFieldHistory();
            // This call comes before the two assignments below so that they have a last field
            // element to write the uuid and contains value onto.
            xsd.fields.field();
            DynamicXml.GetLastListElement(xsd.fields.field).uuid = uuid;
            DynamicXml.GetLastListElement(xsd.fields.field).contains = value;
            postdata = xsd.ToXML();
            return postdata;
        }
    }
}
