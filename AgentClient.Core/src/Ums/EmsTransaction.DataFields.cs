/*
 * Builds the transaction's data fields, classification history and notes from its parsed workitem
 * XML and exposes them through properties. CreateDataFields and CreateNotes catch their own
 * exceptions, leaving an empty or partly filled list, while CreateClassification lets exceptions
 * propagate. Assigning CurrentClassificator copies that classificator's value into every data
 * field, matched by the field's functional UUID. For that reason DataFields must be assigned
 * before CreateClassification runs, or the setter's loop fails on a null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Ums.XSD;
using System.Xml.Linq;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        private void CreateDataFields()
        {
            try // выполняем блок кода
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // The list is created before the null checks, so a workitem without dataparts
                // leaves an empty list rather than null, which the CurrentClassificator setter
                // depends on.
                DataFields = new List<DataField>();
                if (workitem.content.dataparts != null && workitem.content.dataparts.datafields != null)
                {
                    foreach (var field in DynamicXml.GetList(workitem.content.dataparts.datafields.datafield))
                    {
                        DataFields.Add(new DataField(field));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void CreateClassification()
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            classificators = new List<Classificator>();
            foreach (var item in DynamicXml.GetList(dynamicXml.classificationResult.history))
            {
                classificators.Add(new Classificator(item));
            }
            // The first history entry becomes current, or null when the history is empty.
            // Assigning through the property, not the field, also fills each data field's
            // classification value.
            CurrentClassificator = classificators.FirstOrDefault();
        }

        private void CreateNotes()
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            noteItems = new List<EmsTransactionNote>();
            // Any failure is swallowed without logging, and notes added before it are kept.
            try
            {
                DynamicXml doc = (DynamicXml)dynamicXml;
                // The "//note" expression matches note elements at any depth in the document.
                var x = doc.XPath("//note");
                foreach (XElement item in x)
                {
                    var attr = item.Attribute("startTimestamp");
                    // A missing or unparsable startTimestamp leaves ticks at 0, because TryParse
                    // writes 0 when it fails.
                    ulong ticks = 0;
                    if (attr != null)
                        ulong.TryParse(attr.Value, out ticks);
                    string str = string.Empty;
                    // When a note has several text children the last one wins, and with none the
                    // text stays empty.
                    foreach (XElement child in item.Elements())
                    {
                        if (child.Name == "text")
                        {
                            str = child.Value;
                        }
                    }
                    noteItems.Add(new EmsTransactionNote(str, ticks));
                }
            }
            catch
            { }
        }

        public List<EmsTransactionNote> AllNotes { get { return noteItems; } }
        public bool HasSourceIdentifier
        {
            // True only when an identifier is set and its e-mail address is non-empty.
            get { return sourceIdentifier != null && !string.IsNullOrEmpty(sourceIdentifier.EMailAddress); }
        }
        public SourceIdentifier SourceIdentifier
        {
            get { return sourceIdentifier; }
            set { sourceIdentifier = value; }
        }

        public List<DataField> DataFields { get; private set; }

        public Classificator CurrentClassificator
        {
            get { return currentClassificator; }
            set
            {
                currentClassificator = value;
                foreach (var item in DataFields)
                {
                    // A null classificator resets every field's value to an empty string instead
                    // of leaving the old value.
                    item.ClassifictionFieldValue = currentClassificator == null ? string.Empty : currentClassificator.GetFunctionalFieldValue(item.FunctionalFieldUUID);
                }
            }
        }
    }
}
