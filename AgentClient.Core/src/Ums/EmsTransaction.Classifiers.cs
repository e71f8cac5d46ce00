using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using AgentClient.Core.Ums.XSD;
using HtmlAgilityPack;
using Newtonsoft.Json;

namespace AgentClient.Core.Ums
{
    /// <summary>
    /// Contains information for one EmsTransaction
    /// and also has some tools to create new Transaction connected to main 
    /// </summary>
    public partial class EmsTransaction
    {
        /// <summary>
        /// Create a dictionary of ChatUser with uuid and direction
        /// </summary>
        /// <param name="userList">List of user translated from Json</param>
        private Dictionary<string, EmsChatUser> CreateChatUsers(IEnumerable<DynamicXml> userList)
        {

            // Duplicate uuids make Add throw, and the empty catch below then returns only the
            // users added before the duplicate.
            var result = new Dictionary<string, EmsChatUser>();
            var result1 = ChatDirection.from;
            try
            {
                foreach (dynamic user in userList)
                {
                    // A type that does not parse as a ChatDirection, or is missing, counts as
                    // "to"; parsing ignores case.
                    if (!Enum.TryParse((string)user.type, true, out result1))
                        result1 = ChatDirection.to;
                    // Users in the "from" direction take the sender addresses and all others take
                    // the recipient addresses, so users with the same direction share one address
                    // string.
                    result.Add(user.uuid, new EmsChatUser(result1 == ChatDirection.from
                                                        ? FromAddresses
                                                        : ToAddresses, result1));
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Gets the text/plain representation with line breaks replaced by &lt;/br&gt;
        /// </summary>
        /// <param name="localWorkitem">
        /// <see cref="Workitem"/>
        /// </param>
        private string GetPlainText(DynamicXml localWorkitem)
        {
            string result = string.Empty;
            
            var text = GetText(localWorkitem, "text/plain");
            // "\r\n" is replaced first so that a Windows line break becomes one </br> and not two.
            result = text.Replace("\r\n", "</br>");
            result = result.Replace("\n", "</br>");
            // A lone carriage return, as in old Mac text, is the last case left once both other
            // forms are gone.
            result = result.Replace("\r", "</br>");

            return result;
        }

        /// <summary>
        /// Get a list of child worktiems Uuid
        ///  </summary>
        /// <returns>A list of Uuids</returns>
        public List<string> GetChildUuids()
        {
            var uuids = new List<string>();
            // Any failure while reading relations is swallowed, so callers get the uuids collected
            // so far, possibly an empty list, never null.
            try
            {
                if (dynamicXml.relations != null && dynamicXml.relations.childtransaction != null)
                {
                    var childTransations = dynamicXml.relations.childtransaction;

                    // A single child transaction is not an enumerable of DynamicXml, so it is read
                    // directly rather than looped over.
                    if (childTransations is IEnumerable<DynamicXml>)
                        foreach (dynamic item in childTransations)
                        {
                            string Uuid = item["uuid"];
                            uuids.Add(Uuid);
                        }
                    else 
                    {
                        string Uuid = childTransations["uuid"];
                        uuids.Add(Uuid);

                    }
                }
            }
            catch (Exception ex)
            {
            
            }

            return uuids;
        }

        public string ClassifierText
        {
            get
            {
                var text = string.Empty;
                // A missing current classificator is logged and reads as an empty string rather
                // than throwing.
                try
                {
                    text = CurrentClassificator.Text;
                }
                catch (Exception ex)
                {
                    CrossCutting.Logger.Logger.ErrorException(ex, null);
                }
                return text;
            }
        }


        /// <summary>
        /// Returns a Subject from envelop or workitem
        ///  Preserve behaviour  that previously exists (if there is no subject the function should not return null)
        /// </summary>
        public string Subject
        {
            get
            {
                // An empty subject counts as absent, so AlternativeSubject is used instead.
                return incomingWorkitemEMailHeaders == null || string.IsNullOrEmpty(incomingWorkitemEMailHeaders.Subject)
                           ? AlternativeSubject
                           : incomingWorkitemEMailHeaders.Subject;
            }
        }

        public string GetSubjectByUuid(string workitemUuid)
        {
            DynamicXml gotWorkitem = GetWorkItemByUuid(dynamicXml, workitemUuid);
            var gotWorkitemEmail = new AgentClient.Core.Ums.WorkitemEMailHeaders(gotWorkitem);
            return string.IsNullOrEmpty(gotWorkitemEmail.Subject) ? GetAlternativeSubject(gotWorkitem) : gotWorkitemEmail.Subject; 
        }

        public string SubjectClassifier
        {
            get
            {
                // Classifier values are used only when e-mail headers exist and a
                // classificator is current.
                return incomingWorkitemEMailHeaders == null || CurrentClassificator == null || string.IsNullOrEmpty(CurrentClassificator.Subject)
                           ? Subject
                           : CurrentClassificator.Subject;
            }
        }

        public string FromClassifier
        {
            get
            {
                return incomingWorkitemEMailHeaders == null || CurrentClassificator == null || string.IsNullOrEmpty(CurrentClassificator.From)
                           ? FromAddresses
                           : CurrentClassificator.From;
            }
        }

        public string ToClassifier
        {
            get
            {
                return incomingWorkitemEMailHeaders == null || CurrentClassificator == null || string.IsNullOrEmpty(CurrentClassificator.To)
                           ? ToAddresses
                           : CurrentClassificator.To;
            }
        }

        /// <summary>
        /// Gets Cc addresses from classifier or workitem if not found in classifier.
        /// </summary>
        public string ToCcClassifier
        {
            get
            {
                return incomingWorkitemEMailHeaders == null || CurrentClassificator == null || string.IsNullOrEmpty(CurrentClassificator.ToCc)
                           ? CcAddresses
                           : CurrentClassificator.ToCc;
            }
        }

        /// <summary>
        /// Amount of classificators connected to workitem
        /// </summary>
        public int ClassifierCount
        {
            get { return classificators.Count; }
        }

        public string AuditTrailClassifier
        {
            get
            {
                // Throws when no classificator is current; check HasAuditTrailClassifier first.
                return CurrentClassificator.AuditTrail;
            }
        }

        /// <summary>
        /// Check if classifier have audit trail
        /// </summary>
        public bool HasAuditTrailClassifier
        {
            get
            {
                return CurrentClassificator != null && CurrentClassificator.HasAuditTrail;
            }
        }

        /// <summary>
        /// Get a list of classfificator names 
        /// </summary>
        public IEnumerable<string> ClassificatorNames
        {
            get { return classificators.Select(classificator => classificator.Name).ToList(); }
        }

        /// <summary>
        /// Set current Classificator
        /// </summary>
        public void SetCurrentClassificator(string name)
        {
            // An unknown name sets CurrentClassificator to null, and the classifier properties
            // then fall back or throw as noted above.
            CurrentClassificator = classificators.FirstOrDefault(x => x.Name == name);
        }
    }
}
