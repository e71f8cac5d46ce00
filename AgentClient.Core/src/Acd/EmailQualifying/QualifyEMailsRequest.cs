/*
 * Builds the text body of a qualification request and parses the server's reply into successful
 * and ineffective results, one per e-mail id. The controller sends the request and later reads the
 * response's result lists and its Contains check.
 */
using System;
using System.Collections.Generic;
using System.Text;

using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.EmailQualifying
{
    public class QualifyEMailsRequest : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly IList<QualifyingDetails> qualifyingDetailsList;

        public QualifyEMailsRequest(GetId getAgentId, IEnumerable<QualifyingDetails> qualifyingDetailsList)
            : base(PowerMessageId.QualifyEMailsRequest)
        {
            this.getAgentId = getAgentId;
            // The details are copied into a new list, so later changes to the caller's collection
            // do not affect the message; each details object still shares its reason list with the
            // e-mail it came from.
            this.qualifyingDetailsList = new List<QualifyingDetails>(qualifyingDetailsList);
        }

        /// <summary>
        /// Joins the reason ids with the S[4] separator. Whether a separator goes in front depends
        /// on the string built so far being non-empty, so [3,5] becomes "3", S[4], "5", and an
        /// empty input gives an empty string.
        /// </summary>
        private static string AddEmailReasonList(IEnumerable<int> emailReasonIdList)
        {
            string resultString = string.Empty;

            foreach (int emailReasonId in emailReasonIdList)		
            {
                if (string.IsNullOrEmpty(resultString))
                    resultString += Convert(emailReasonId);
                else
                    resultString += PowerMessage.S[4].ToString() + Convert(emailReasonId);
            }
            return resultString;
        }

        private delegate string JoinQualifyingDetails(QualifyingDetails details);

        /// <summary>
        /// Built as: agent id, S[1], then each e-mail as "id S[3] numeric category S[3] reasons",
        /// with e-mails separated by S[2]. Example: agent 12 and one e-mail 40 with category value
        /// 2 and reasons [3,5] gives 12, S[1], 40, S[3], 2, S[3], 3, S[4], 5.
        /// </summary>
        public override string Data
        {
            get
            {
                StringBuilder message = new StringBuilder(getAgentId().ToString());

                var qualifyingDetailsToken = new JoinQualifyingDetails(
                    (details) => details.EMailId.ToString() + PowerMessage.S[3].ToString() + details.Category.ToString("d") + PowerMessage.S[3].ToString() + AddEmailReasonList(details.EMailReasonIdList)
                    );

                // Indexing [0] throws on an empty list; SaveChanges only builds the request when
                // at least one e-mail is selected.
                message.Append(PowerMessage.S[1].ToString() + qualifyingDetailsToken(qualifyingDetailsList[0]));

                for (int controlNumber = 1; controlNumber < qualifyingDetailsList.Count; controlNumber++)
                    message.Append(PowerMessage.S[2].ToString() + qualifyingDetailsToken(qualifyingDetailsList[controlNumber]));

                return message.ToString();
            }
        }
    }

    [PowerMessageAttribute(MessageId = PowerMessageId.QualifiedEMailsResponse)]
    public class QualifiedEMailsResponse : PowerMessage
    {
        private readonly IList<EMailQualificationResult> successfulEmailQualifications;
        private readonly IList<EMailQualificationResult> ineffectiveEmailQualifications;

        /// <summary>
        /// Each data item holds a result code at [0] and an e-mail id at [1][0]; code Ok goes to
        /// the successful list and any other code to the ineffective list. A parse error is logged,
        /// and the results read before it are kept.
        /// </summary>
        public QualifiedEMailsResponse(PowerHeader header, string data) : base(header)
        {
            try
            {
                successfulEmailQualifications = new List<EMailQualificationResult>();
                ineffectiveEmailQualifications = new List<EMailQualificationResult>();
                DataItems dataItems = new DataItems(data, 0, false);
                foreach (DataItems detailsListItem in dataItems)
                {
                    EMailQualificationResult qualifyResult = CreateEmailQualifyResult(detailsListItem);
                    if (qualifyResult == null)
                        continue;

                    if (qualifyResult.ResultCode == EMailQualificationResultCodes.Ok)
                        SuccessfulEmailQualifications.Add(qualifyResult);
                    else
                        IneffectiveEmailQualifications.Add(qualifyResult);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private static EMailQualificationResult CreateEmailQualifyResult(DataItems mailItem)
        {
            return new EMailQualificationResult(resultCode: (EMailQualificationResultCodes)mailItem[0].GetInt(0),
                                                eMailId: mailItem[1][0].GetInt(0));
        }

        public IList<EMailQualificationResult> SuccessfulEmailQualifications
        {
            get
            {
                return successfulEmailQualifications;
            }
        }

        public IList<EMailQualificationResult> IneffectiveEmailQualifications
        {
            get
            {
                return ineffectiveEmailQualifications;
            }
        }

        /// <summary>
        /// Linear search of both lists; UpdatedBindingList calls it once per source e-mail.
        /// </summary>
        public bool Contains(int eMailId)
        {
            foreach (var qualificationResult in SuccessfulEmailQualifications)
            {
                if (qualificationResult.EMailId == eMailId)
                    return true;
            }

            foreach (var qualificationResult in ineffectiveEmailQualifications)
            {
                if (qualificationResult.EMailId == eMailId)
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// The code and id are fixed at construction; RelatedUnqualifiedEMail stays null until the
    /// controller links it by id.
    /// </summary>
    public class EMailQualificationResult
    {
        private readonly EMailQualificationResultCodes resultCode;
        private readonly int eMailId;
        private UnqualifiedEMail relatedUnqualifiedEMail;

        public EMailQualificationResult(EMailQualificationResultCodes resultCode, int eMailId)
        {
            this.resultCode = resultCode;
            this.eMailId = eMailId;
        }

        public int EMailId
        {
            get { return eMailId; }
        }

        public EMailQualificationResultCodes ResultCode
        {
            get
            {
                return resultCode;
            }
        }

        public UnqualifiedEMail RelatedUnqualifiedEMail
        {
            get
            {
                return relatedUnqualifiedEMail;
            }
            set
            {
                relatedUnqualifiedEMail = value;
            }
        }
    }
}
