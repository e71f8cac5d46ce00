/*
 * Builds the transaction's audit trail from the history section of its dynamic XML. When history
 * is present, a new item list is created and each history category is turned into a list and
 * handed to AddHistoryItem in a fixed order. Any exception is logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Ums.XSD;

namespace AgentClient.Core.Ums
{
	public partial class EmsTransaction
	{
		#region methods []

        #region CreateAuditTrail []

        /// <summary>
        /// Takes no arguments; it reads the instance field dynamicXml and sets auditTrailItems.
        /// </summary>
        private void CreateAuditTrail()
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // Without a history section, auditTrailItems is left as it was before the call.
                if (dynamicXml.history != null)
                {
                    // Replaced on each call, dropping any earlier list.
                    auditTrailItems = new List<AuditTrailItem>();

                    // Thirteen categories are processed, one call each, always in this sequence
                    // starting with entry.
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.entry));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingDayRouting));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingLastGroupRouting));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingHttpRequest));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingOriginRouting));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingEmailSurvey));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingTerminationEndpoint));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.inWaitingQueue));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingByAgent));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingByAgentFailed));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingByAgentFinished));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.processingTakeover));
                    this.AddHistoryItem(DynamicXml.GetList(dynamicXml.history.waitingForExternalRoutingDecisionEnd));
                }
            }
            catch (Exception e)
            {
                // Categories after a failing one are skipped, and the caller gets no exception.
                Logger.ErrorException(e);
            }
        }

        #endregion // CreateAuditTrail 

        #endregion // methods
    }
}
