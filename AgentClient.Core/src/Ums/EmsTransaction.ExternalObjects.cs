/*
 * Builds a cached dictionary of the current work item's external objects, keyed by uuid, and reads
 * the error code from its error element. The externalObjects field keeps the first result, so
 * later calls return it unchanged. GetEmailErrorCode relies on GetEmailErrorElement for a null
 * check before it reads the code.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Xml.Serialization;
using AgentClient.CrossCutting.Logger;
using Newtonsoft.Json;
using AgentClient.Core.Ums.XSD;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        public IEnumerable<KeyValuePair<string, TransactionExternalObject>> GetExternalObjects()
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            if(externalObjects != null)
                return externalObjects;
            // Set before the content check, so a work item without external content caches an
            // empty dictionary.
            externalObjects = new Dictionary<string, TransactionExternalObject>();

            if (workitem.external_content == null)
                return externalObjects;
            EmsController.WorkitemExternalType externalType;
            foreach (var externalObject in DynamicXml.GetList(workitem.external_content.external_object))
            {
                // The parse result is ignored, so a missing or unknown type becomes the enum's
                // default value.
                Enum.TryParse(externalObject["external-type"], true, out externalType);

                // Indexer assignment means a duplicate uuid overwrites the earlier entry.
                externalObjects[externalObject.uuid] = new TransactionExternalObject { Uuid = externalObject.uuid, ExternalType = externalType, ContentType = externalObject["content-type"], ContentName = externalObject["content-name"], ContentReferenceId = externalObject["content-reference-id"] };
            }

            return externalObjects;
        }

        public string GetEmailErrorCode()
        {
            string errorCode = string.Empty;
            dynamic emailErrorElement = GetEmailErrorElement();

            if (emailErrorElement != null)
            {
                // Value is the wrapped error object, and code is bound at runtime.
                errorCode = emailErrorElement.Value.code;
            }

            return errorCode;
        }

        /// <summary>
        /// The error element of the current work item (its code attribute names the mail error) as the value
        /// of a pair, or null when the work item has none.
        /// </summary>
        private KeyValuePair<string, object>? GetEmailErrorElement()
        {
            object error = workitem.error;
            return error == null ? (KeyValuePair<string, object>?)null : new KeyValuePair<string, object>("error", error);
        }
    }
}
