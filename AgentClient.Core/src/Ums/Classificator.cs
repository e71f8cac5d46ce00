using System;
using System.Collections.Generic;

using AgentClient.Core.Ums.XSD;


namespace AgentClient.Core.Ums
{
    /// <summary>
    /// Parses an incoming item from Classificator to a strongly-typed class.
    /// </summary>
    public class Classificator
    {
        private const string HighlightedTextTypeBetreff = "Betreff";
        private const string HighlightedTextTypeText = "Text";
        private const string HighlightedTextTypeAbsender = "Absender";
        private const string HighlightedTextTypeAnhang = "Anhang (Dateiname)";
        private const string HighlightedTextTypeAn = "Empfänger";
        private const string HighlightedTextTypeCc = "Empfänger (CC)";
        private const string HighlightedTextTypeBcc = "Empfänger (BCC)";

        /// <summary>
        /// The name of the classificator.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The email subject.
        /// Optional.
        /// </summary>
        public string Subject { get; private set; }

        /// <summary>
        /// The email body.
        /// Optional.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// The email sender.
        /// Optional.
        /// </summary>
        public string From { get; private set; }

        /// <summary>
        /// The email recipient.
        /// Optional.
        /// </summary>
        public string To { get; private set; }

        /// <summary>
        /// The email copy recipients.
        /// Optional.
        /// </summary>
        public string ToCc { get; private set; }

        /// <summary>
        /// The email blind copy recipients.
        /// Optional.
        /// </summary>
        public string ToBcc { get; private set; }

        /// <summary>
        /// The filename of the attachment.
        /// Optional.
        /// </summary>
        public string Attachment { get; private set; }
        /// <summary>
        /// The clipboard text 
        /// Optional.
        /// </summary>
        public string ClipboardText { get; private set; }

        /// <summary>
        /// BDSG audit trail
        /// Optional.
        /// </summary>
        public string AuditTrail { get; private set; }

        /// <summary>
        /// workItemUuid is a uuid that represents a workitem instance.
        /// </summary>
        public string Workitemuuid { get; private set; }

        /// <summary>
        /// True only when an audit trail, either plain or link, was read with a non-empty value.
        /// </summary>
        public bool HasAuditTrail
        {
            get
            {
                return !string.IsNullOrEmpty(AuditTrail);
            }
        }

        /// <summary>
        /// Returns an empty string, never null, for a null or empty id and for an id that was not
        /// bound.
        /// </summary>
        internal string GetFunctionalFieldValue(string uuid)
        {
            if (!string.IsNullOrEmpty(uuid) && FunctionalFieldValue.ContainsKey(uuid)) return FunctionalFieldValue[uuid];
            return string.Empty;
        }
        /// <summary>
        /// FunctionalFields that have been bound to the current workitem
        /// </summary>
        public Dictionary<string, string> FunctionalFieldValue;

        /// <summary>
        /// Initiates a new instance of the Classificator class.
        /// </summary>
        public Classificator(dynamic result)
        {
            try
            {
                // Start the recipient lists empty so the appends below build on a string, and so
                // recipients that never appear come out as an empty string rather than null.
                To = ToCc = ToBcc = string.Empty;

                // Created before any parsing so lookups work even when parsing stops early.
                FunctionalFieldValue = new Dictionary<string, string>();

                Workitemuuid = result.workitemuuid;
                if (result.auditTrailPlain != null)
                {
                    AuditTrail = result.auditTrailPlain.Value;
                }
                if (result.auditTrailLink != null)
                {
                    // Runs after the plain audit trail, so when both are present the link value
                    // wins.
                    AuditTrail = result.auditTrailLink.Value;
                }
                if (result.clipboard != null)
                {
                    ClipboardText = result.clipboard.Value;
                }
                if (result.classificator != null)
                {
                    Name = result.classificator.Value;
                }
                // Each highlighted entry is matched on its type label; items with an empty value
                // are skipped entirely, including for functional field binding.
                foreach (var item in DynamicXml.GetList(result.highlightedText))
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        // Subject, body and sender keep only the last matching entry, while the
                        // recipient types below accumulate every entry.
                        if (item.type == HighlightedTextTypeBetreff)
                        {
                            Subject = item.Value;
                        }
                        if (item.type == HighlightedTextTypeText)
                        {
                            Text = item.Value;
                        }
                        if (item.type == HighlightedTextTypeAbsender)
                        {
                            From = item.Value;
                        }
                        if (item.type == HighlightedTextTypeAn)
                        {
                            To += item.Value.ToString() + "; ";
                        }
                        if (item.type == HighlightedTextTypeCc)
                        {
                            ToCc += item.Value.ToString() + "; ";
                        }
                        if (item.type == HighlightedTextTypeBcc)
                        {
                            ToBcc += item.Value.ToString() + "; ";
                        }
                        // Any entry, whatever its type, can also carry a functional field id; a
                        // repeated id keeps the last value.
                        if (item.functionalFieldUuid != null)
                        {
                            string functionalFieldUuid = item.functionalFieldUuid.ToString();
                            FunctionalFieldValue[functionalFieldUuid] = item.Value.ToString();
                        }
                    }
                }
                // Each recipient was appended with a trailing "; ", so the last two characters are
                // cut: "a; b; " becomes "a; b". When no recipient of that kind was found the field
                // stays an empty string, not null.
                if (!string.IsNullOrEmpty(To) && To.Length > 2) To = To.Substring(0, To.Length - 2);
                if (!string.IsNullOrEmpty(ToCc) && ToCc.Length > 2) ToCc = ToCc.Substring(0, ToCc.Length - 2);
                if (!string.IsNullOrEmpty(ToBcc) && ToBcc.Length > 2) ToBcc = ToBcc.Substring(0, ToBcc.Length - 2);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the instance may be only partly filled,
                // with properties set before the error kept and the rest left at their defaults.
                CrossCutting.Logger.Logger.ErrorException(e, null);
            }
        }
    }
}
