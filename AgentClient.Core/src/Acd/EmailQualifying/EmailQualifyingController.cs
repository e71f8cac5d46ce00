/*
 * Keeps the agent's list of unqualified e-mails in step with the server and sends the agent's
 * qualifications back. The constructor subscribes to group-config changes and to two incoming
 * message ids. A new unqualified-email list first sends any pending selections, then replaces
 * emailList and rebuilds the binding list. A qualification response is matched to e-mails by id,
 * reported to listeners, removed from emailList, and kept so those ids stay hidden from the
 * binding list until the next list arrives. Events are raised on the agent's SynchronizingObject
 * thread when it needs invoking.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.EmailQualifying
{
    public class EmailQualifyingController : ControllerBase
    {
        /// <summary>
        /// May be null; both subscription methods check it before touching GroupConfigChanged.
        /// </summary>
        private readonly ConfigController configController;
        /// <summary>
        /// Set by each response and cleared after it has been used to prune the next incoming list;
        /// while set, UpdatedBindingList skips every e-mail id it contains.
        /// </summary>
        private QualifiedEMailsResponse lastQualifiedEMailsResponse;
        /// <summary>
        /// Raw server list, replaced as a whole on each UnqualifiedEmailList message; responses
        /// look up e-mails in it by id.
        /// </summary>
        private UnqualifiedEmailList emailList;
        private List<EmailReason> emailQualifyingReasons;
        /// <summary>
        /// UI-facing list whose single instance is reused, so existing bindings stay attached; its
        /// items carry the reasons and category the user picks, and SaveChanges reads them from
        /// here.
        /// </summary>
        private readonly BindingListEx<UnqualifiedEMail> unqualifyEmailList;
        private readonly AcdAgent agent;
        public event EmailQualifyingReasonsEventHandler EmailQualifyingSettingChanged;
        public event QualifyEmailsResponseEventHandler QualifyEmailsResponseReceived;

        internal EmailQualifyingController(AcdAgent agent, ConfigController configController)
        {
            this.agent = agent;
            this.configController = configController;
            emailList = new UnqualifiedEmailList();
            unqualifyEmailList = new BindingListEx<UnqualifiedEMail>();

            RegisterEventHandler();
            RegisterMessageHandler();
        }

        /// <summary>
        /// Undoes both registrations, but only when the collector finalizes the object.
        /// </summary>
        ~EmailQualifyingController()
        {
            DeregisterEventHandler();
            DeregisterMessageHandler();
        }

        private void RegisterMessageHandler()
        {
            agent.RegisterMessageHandler(PowerMessageId.UnqualifiedEmailList, HandleUnqualifiedEmailListReceived);
            agent.RegisterMessageHandler(PowerMessageId.QualifiedEMailsResponse, HandleEmailQualifyResponseReceived);
        }

        private void DeregisterMessageHandler()
        {
            agent.DeregisterMessageHandler(PowerMessageId.UnqualifiedEmailList, HandleUnqualifiedEmailListReceived);
            agent.DeregisterMessageHandler(PowerMessageId.QualifiedEMailsResponse, HandleEmailQualifyResponseReceived);
        }

        private void RegisterEventHandler()
        {
            try
            {
                // Removing first means a repeated call leaves a single subscription, since
                // removing a handler that is not subscribed does nothing.
                DeregisterEventHandler();
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);

                if (configController != null)
                    configController.GroupConfigChanged += HandleCurrentGroupConfigChanged;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 154);

                if (configController != null)
                    configController.GroupConfigChanged -= HandleCurrentGroupConfigChanged;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private void HandleCurrentGroupConfigChanged(object sender, AcdGroupConfigEventArgs args)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name);
                // Assigns through the property so EmailQualifyingSettingChanged fires; a missing
                // group config throws here and is only logged.
                EmailQualifyingReasons = configController.GetCurrentGroupConfig().EmailQualifyingReasons;
            }
            catch (Exception exp)
            {
                Logger.ErrorException(exp, null);
            }
        }

        private void HandleUnqualifiedEmailListReceived(object sender, PowerMessage message)
        {
            try
            {
                // Pending selections on the current binding list are sent before the list is
                // replaced.
                SaveChanges();

                // A message of another type throws InvalidCastException, which the catch below
                // logs.
                var list = (UnqualifiedEmailList)message;
                emailList = list;
                Logger.Debug("{0}.{1} eMails: {2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, emailList.Count);

                // E-mails answered by the last response are removed from the new list once;
                // clearing the field afterwards turns off the id filter in UpdatedBindingList.
                if (lastQualifiedEMailsResponse != null)
                {
                    RemoveResultFromEmailList(lastQualifiedEMailsResponse);
                    lastQualifiedEMailsResponse = null;
                }
                UpdatedBindingList(emailList.UnqualifiedEMailList);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// Unlike the other handlers this one has no try/catch, so an exception leaves it to the
        /// caller.
        /// </summary>
        private void HandleEmailQualifyResponseReceived(object sender, PowerMessage message)
        {
            var qualifyResponse = (QualifiedEMailsResponse)message;
            Logger.Debug("HandleQualifyEmailsResponse {0} successful and {1} ineffective qualifications", qualifyResponse.SuccessfulEmailQualifications.Count, qualifyResponse.IneffectiveEmailQualifications.Count);

            // Must run before RemoveResultFromEmailList, because removal uses the
            // RelatedUnqualifiedEMail references found here, and a lookup after removal would no
            // longer find them.
            SetRelatedEmails(qualifyResponse);
            // Listeners are notified while the e-mails are still in emailList and each result
            // already points to its e-mail.
            InvokeQualifyEmailsResponseReceived(qualifyResponse);

            RemoveResultFromEmailList(qualifyResponse);
            lastQualifiedEMailsResponse = qualifyResponse;
            UpdatedBindingList(emailList.UnqualifiedEMailList);
        }

        /// <summary>
        /// Ineffective and successful results are both removed; a failure stops the remaining
        /// removals and is logged.
        /// </summary>
        private void RemoveResultFromEmailList(QualifiedEMailsResponse qualifyResponse)
        {
            try
            {
                foreach (var qualificationResult in qualifyResponse.IneffectiveEmailQualifications)
                    RemoveFromList(qualificationResult.RelatedUnqualifiedEMail);

                foreach (var qualificationResult in qualifyResponse.SuccessfulEmailQualifications)
                    RemoveFromList(qualificationResult.RelatedUnqualifiedEMail);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private void RemoveFromList(UnqualifiedEMail email)
        {
            try
            {
                if (emailList.UnqualifiedEMailList.Contains(email))
                    emailList.UnqualifiedEMailList.Remove(email);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        /// <summary>
        /// Links each result to the e-mail in the current emailList with the same id, for both
        /// result lists.
        /// </summary>
        private void SetRelatedEmails(QualifiedEMailsResponse qualifyResponse)
        {
            foreach (var qualificationResult in qualifyResponse.IneffectiveEmailQualifications)
                qualificationResult.RelatedUnqualifiedEMail = emailList.GetEmailById(qualificationResult.EMailId);

            foreach (var qualificationResult in qualifyResponse.SuccessfulEmailQualifications)
                qualificationResult.RelatedUnqualifiedEMail = emailList.GetEmailById(qualificationResult.EMailId);
        }

        /// <summary>
        /// The setter raises EmailQualifyingSettingChanged on every assignment, even when the same
        /// list is assigned again.
        /// </summary>
        public List<EmailReason> EmailQualifyingReasons
        {
            get { return emailQualifyingReasons; }
            set
            {
                emailQualifyingReasons = value;
                FireEmailQualifyingSettingChanged(emailQualifyingReasons);

            }
        }

        public BindingListEx<UnqualifiedEMail> UnqualifyEmailList {
            get { return unqualifyEmailList; }
        }

        /// <summary>
        /// Does nothing without subscribers; otherwise it calls Invoke to run the handlers on the
        /// synchronizing object's thread when InvokeRequired, or runs them directly on the current
        /// thread.
        /// </summary>
        private void FireEmailQualifyingSettingChanged(List<EmailReason> emailQualifyingSetting)
        {
            if (EmailQualifyingSettingChanged == null)
                return;

            EmailQualifyingReasonsEventArgs args = new EmailQualifyingReasonsEventArgs(emailQualifyingSetting);
            var soi = agent.SynchronizingObject;

            if (soi != null && soi.InvokeRequired)
                soi.Invoke(EmailQualifyingSettingChanged, new object[] { this, args });
            else
                EmailQualifyingSettingChanged(this, args);
        }

        /// <summary>
        /// Only the ineffective qualifications go into the event args; successful ones are not
        /// passed to listeners.
        /// </summary>
        public void InvokeQualifyEmailsResponseReceived(QualifiedEMailsResponse response)
        {
            if (QualifyEmailsResponseReceived == null)
                return;

            var args = new QualifyEmailsResponseEventArgs(response.IneffectiveEmailQualifications);
            var soi = agent.SynchronizingObject;

            if (soi != null && soi.InvokeRequired)
                soi.Invoke(QualifyEmailsResponseReceived, new object[] { this, args });
            else
                QualifyEmailsResponseReceived(this, args);
        }

        /// <summary>
        /// Requests StartData for the e-mail qualifying monitor and leaves the group and agent
        /// monitors unchanged.
        /// </summary>
        public void StartEmailQualifyingList()
        {
            ChangeUniversalMonitorStates(MonitorStatusValues.Unchanged, MonitorStatusValues.Unchanged, MonitorStatusValues.StartData);
        }

        public void ChangeUniversalMonitorStates(MonitorStatusValues groupMonitorStatusValue, MonitorStatusValues agentMonitorStatusValue, MonitorStatusValues emailQualifyingStatusValue)
        {
            Logger.Trace("AcdAgent ChangeUniversalMonitorStates");
            // agent.GetAgentId is passed without calling it, so the message receives the id getter
            // rather than a value.
            agent.Send(new StateChangingMessages.ChangeUniversalMonitorStates(agent.GetAgentId, groupMonitorStatusValue, agentMonitorStatusValue, emailQualifyingStatusValue));
        }

        /// <summary>
        /// Rebuilds the binding list in place, position by position, carrying the user's reasons
        /// and category over from the old entry with the same id. Example with no last response:
        /// the list holds ids [5,7] and the source is [5,9,7]. Id 5 keeps its reasons and goes to
        /// slot 0, id 9 gets an empty list in slot 1, id 7 keeps its reasons and is appended at
        /// slot 2, and RemoveRange(3) leaves the list as it is.
        /// </summary>
        private void UpdatedBindingList(IEnumerable<UnqualifiedEMail> unqualifyEmails)
        {
            // Change events are held back during the bulk update, and a single notification is
            // raised at the end.
            UnqualifyEmailList.RaiseListChangedEvents = false;

            Dictionary<int, UnqualifiedEMail> hashedValues = new Dictionary<int, UnqualifiedEMail>();

            foreach (UnqualifiedEMail unqualifiedEMail in UnqualifyEmailList)
                hashedValues.Add(unqualifiedEMail.EMailId, unqualifiedEMail);

            int added = 0;
            foreach (UnqualifiedEMail newValue in unqualifyEmails)
            {
                try
                {
                    // Ids in the last response are skipped, but added still advances below, so the
                    // slot at that position keeps its previous entry.
                    if (lastQualifiedEMailsResponse == null || lastQualifiedEMailsResponse.Contains(newValue.EMailId) == false)
                    {
                        UnqualifiedEMail oldValue;
                        if (hashedValues.TryGetValue(newValue.EMailId, out oldValue))
                        {
                            // A new list is made so the new item does not share the reason list
                            // instance with the replaced one.
                            newValue.EmailReasonIdList = oldValue.EmailReasonIdList != null
                                                             ? new List<int>(oldValue.EmailReasonIdList)
                                                             : new List<int>();
                            newValue.Category = oldValue.Category;
                        }
                        // TryGetValue sets oldValue to null when the id is new, so a new e-mail
                        // always starts with an empty reason list and never null.
                        if (oldValue == null)
                        {
                            newValue.EmailReasonIdList = new List<int>();
                        }
                        // Existing slots are overwritten before the list grows, which keeps the
                        // number of add and remove operations small.
                        if (added < UnqualifyEmailList.Count)
                            UnqualifyEmailList.Set(added, newValue);
                        else
                            UnqualifyEmailList.Add(newValue);
                    }
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
                added++;
            }

            // Trims trailing entries left over when the previous list was longer than the source.
            UnqualifyEmailList.RemoveRange(added);

            UnqualifyEmailList.RaiseListChangedEvents = true;
            UnqualifyEmailList.RaiseListChanged();
        }

        public void SaveChanges()
        {
            IList<QualifyingDetails> qualifyingDetailsList = GetEMailsWithSelectedReasons();

            // Nothing is sent when no e-mail has a reason selected.
            if (qualifyingDetailsList.Count == 0)
                return;

            SaveEmailQualifications(qualifyingDetailsList);
        }

        /// <summary>
        /// Collects only the binding-list e-mails with at least one selected reason.
        /// </summary>
        public IList<QualifyingDetails> GetEMailsWithSelectedReasons()
        {
            IList<QualifyingDetails> qualifyingDetailsList = new List<QualifyingDetails>();

            foreach (var unqualifiedEMail in unqualifyEmailList)
            {               
                if (unqualifiedEMail.EmailReasonIdList.Count > 0)
                    qualifyingDetailsList.Add(new QualifyingDetails(unqualifiedEMail));
            }
            return qualifyingDetailsList;
        }

        private void SaveEmailQualifications(IList<QualifyingDetails> qualifyingDetailsList)
        {
            Logger.Debug("{0}.{1} eMails: {2}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, qualifyingDetailsList.Count);
            agent.Send(new QualifyEMailsRequest(agent.GetAgentId, qualifyingDetailsList));
        }
    }
}
