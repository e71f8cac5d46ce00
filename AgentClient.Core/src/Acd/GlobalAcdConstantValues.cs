/*
 * Shared constants for the ACD client: limits for pause codes and dropdowns, reserved break reason
 * names, EMS protocol element and attribute names, and audit trail step keys. Because they are
 * const, C# compiles the values into each caller. Changing one therefore means rebuilding every
 * assembly that uses it.
 */
namespace AgentClient.Core.Acd
{
    public static class GlobalAcdConstantValues
    {
        /// <summary>
        /// Upper bound of 256 on the length of an individual pause code.
        /// </summary>
        public const int MaxIndividuellPauseCodeLength = 256;
        /// <summary>
        /// Break reason names are plain literal text and must match the stored reason names
        /// exactly.
        /// </summary>
        public const string BlendingBreakReasonName = "Blending";
        /// <summary>
        /// German name, kept with its umlaut, so text comparisons must use the same spelling and
        /// encoding.
        /// </summary>
        public const string PreparationBreakReasonName = "Rüstzeit";
        /// <summary>
        /// Limit of 15 on the entries a dropdown list shows.
        /// </summary>
        public const int MaxShownDropDownEntries = 15;

        #region EMS protocol constants
        /// <summary>
        /// Name of the element that carries an address in EMS messages.
        /// </summary>
        public const string EmsAddressElement = "mailbox";
        /// <summary>
        /// Values of the header name attribute; subject, from, to, cc, bcc, date, message-id and
        /// references match the mail header fields of the same name.
        /// </summary>
        public const string EmsHeaderSubjectAttributeValue = "subject";
        public const string EmsHeaderSubjectClassifierAttributeValue = "subject-classifier";
        public const string EmsHeaderMessageIdAttributeValue = "message-id";
        public const string EmsHeaderReferencesAttributeValue = "references";
        public const string EmsHeaderFromAttributeValue = "from";
        public const string EmsHeaderToAttributeValue = "to";
        public const string EmsHeaderDateAttributeValue = "date";
        public const string EmsHeaderCcAttributeValue = "cc";
        public const string EmsHeaderBccAttributeValue = "bcc";
        /// <summary>
        /// Attribute whose value is one of the header constants above.
        /// </summary>
        public const string EmsHeaderNameAttribute = "name";

        //textpart content types
        public const string EmsTextpartPlainAttributeValue = "text/plain";
        /// <summary>
        /// text/plain and text/html are standard MIME types; text/classifier sits beside them as a
        /// content type for a further text part.
        /// </summary>
        public const string EmsTextpartHtmlAttributeValue = "text/html";
        public const string EmsTextpartClassifierlAttributeValue = "text/classifier";
        /// <summary>
        /// Attribute that holds the key of an error entry.
        /// </summary>
        public const string EmsErrorAttribute = "key";
        /// <summary>
        /// Attributes of an external object: its uuid, external type, content type, name,
        /// description, reference id and reference type.
        /// </summary>
        public const string EmsExternalObjectUuidAttribute = "uuid";
        public const string EmsExternalObjectExternalTypeAttribute = "external-type";
        public const string EmsExternalObjectContentTypeAttribute = "content-type";
        public const string EmsExternalObjectContentNameAttribute = "content-name";
        public const string EmsExternalObjectContentDescriptionAttribute = "content-description";
        public const string EmsExternalObjectContentReferenceIdAttribute = "content-reference-id";
        public const string EmsExternalObjectContentReferenceTypeAttribute = "content-reference-type";
        #endregion

        #region audit trail constants
        /// <summary>
        /// Audit trail step keys, matched as exact camelCase strings.
        /// </summary>
        public const string AuditTrailMailInput = "entry";
        public const string AuditTrailProcessingDayRouting = "processingDayRouting";
        public const string AuditTrailProcessingLastGroupRouting = "processingLastGroupRouting";
        public const string AuditTrailProcessingHttpRequest = "processingHttpRequest";
        public const string AuditTrailProcessingOriginRouting = "processingOriginRouting";
        public const string AuditTrailProcessingEmailSurvey = "processingEmailSurvey";
        public const string AuditTrailProcessingTerminationEndpoint = "processingTerminationEndpoint";
        public const string AuditTrailProcessingMessageSender = "processingMessageSender";
        public const string AuditTrailProcessingTextmodule = "processingTextmodule";
        /// <summary>
        /// Keys for the queued, reserved, sent-to-agent and agent processing stages, including
        /// failure and completion.
        /// </summary>
        public const string AuditTrailInWaitingQueue = "inWaitingQueue";
        public const string AuditTrailReservedForAgent = "reservedForAgent";
        public const string AuditTrailSentToAgent = "sentToAgent";
        public const string AuditTrailProcessingByAgent = "processingByAgent";
        public const string AuditTrailProcessingByAgentFailed = "processingByAgentFailed";
        /// <summary>
        /// Pause on and pause off are separate keys, so each pause interval has its own start and
        /// end entry.
        /// </summary>
        public const string AuditTrailProcessingByAgentPauseOn = "processingByAgentPauseOn";
        public const string AuditTrailProcessingByAgentPauseOff = "processingByAgentPauseOff";
        public const string AuditTrailProcessingByAgentFinished = "processingByAgentFinished";
        public const string AuditTrailProcessingTakeover = "processingTakeover";
        /// <summary>
        /// The Start and End keys bracket the wait for an external routing decision.
        /// </summary>
        public const string AuditTrailWaitingForExternalRoutingDecisionStart = "waitingForExternalRoutingDecisionStart";
        public const string AuditTrailWaitingForExternalRoutingDecisionEnd = "waitingForExternalRoutingDecisionEnd";

        //Antwort versendet über Aufrufmöglichkeiten aus dem Client, Web- oder Outlook-Plugin
        public const string AuditTrailProcessingSendWorkitemFinished = "processingSendWorkitemFinished";
        #endregion audit trail constants
    }
}
