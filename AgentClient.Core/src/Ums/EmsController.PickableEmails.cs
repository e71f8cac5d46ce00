/*
 * Turns an XML response into a list of pickable email entries, one per transaction element. Each
 * transaction's header values are parsed inside their own try block, so a bad value leaves that
 * value and every later header value at its initial default instead of dropping the entry. From,
 * to and subject come from functional fields matched against fixed field uuids. Any failure
 * outside that inner block is logged, and the entries built before it are still returned.
 */
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
    /// <summary>
    /// Returns an empty list if parsing fails before the first entry is added.
    /// </summary>
    private List<PickAbleEmail> createPickableEmailList(string responseData)
    {
        List<PickAbleEmail> ltRtn = new List<PickAbleEmail>();
        try
        {
            dynamic root = DynamicXml.Parse(responseData);
            foreach (var transaction in DynamicXml.GetList(root.transaction))
            {

                string activityUum = transaction.uuid.ToString();
                int contactid = 0;
                string from = string.Empty;
                string to = string.Empty;
                string subject = string.Empty;
                int campaignid = 0;
                string campaignname = string.Empty;
                DateTime receivedTime = DateTime.Now;
                DateTime resubmitDate = DateTime.Now;
                string followupagent = string.Empty;
                string resubmissiontype = string.Empty;
                PickTyp itemPickAbleTyp = PickTyp.Email;
                EmsChannelSimpleType channel = EmsChannelSimpleType.none;

                // Parsing stops at the first failing value. For example, a non-numeric umsid
                // leaves contactid at 0 and also skips the campaign, import date, channel and
                // resubmission values, so receivedTime keeps the current time.
                try
                {
                    contactid = int.Parse(transaction.umsid.ToString());
                    campaignid = int.Parse(transaction.groupId.ToString());
                    campaignname = transaction.groupName;

                    receivedTime = DateTime.Parse(transaction.importdate.ToString());

                    Enum.TryParse(transaction.channel, true, out channel);

                    resubmissiontype = transaction.resubmissiontype?.ToString();
                    if (!string.IsNullOrEmpty(resubmissiontype))
                    {
                        resubmitDate = DateTime.Parse(transaction.resubmissiondate.ToString());

                        // The comparison ignores case, so "Global" or "GLOBAL" also takes the
                        // localized caption rather than an agent name.
                        if (resubmissiontype.ToLower() != "global")
                        {
                            followupagent = transaction.resubmissionagentname.ToString();
                        }
                        else
                        {
                            followupagent = Resources.Captions.Global;
                        }
                    }
                }
                catch { }
                // This loop sits outside the inner try, so an exception here goes to the outer
                // catch and skips all remaining transactions. If a field uuid appears twice, its
                // last value wins.
                foreach (var cell in DynamicXml.GetList(transaction.functionalfield))
                {
                    string fieldUuid = cell.uuid.Value.ToString();
                    string item_value = cell.value.Value.ToString();
                    if (fieldUuid == FixedFieldUuid_From)
                    {
                        from = item_value;
                    }
                    if (fieldUuid == FixedFieldUuid_To)
                    {
                        to = item_value;
                    }
                    if (fieldUuid == FixedFieldUuid_Subject)
                    {
                        subject = item_value;
                    }
                }

                PickAbleEmail itemPickAble = new PickAbleEmail(contactid, to, from, subject, campaignid, campaignname, receivedTime, itemPickAbleTyp, activityUum);
                // Channel data is set only for entries with a non-empty uuid.
                if (!string.IsNullOrEmpty(activityUum))
                {
                    itemPickAble.UmsChannel = (int)UmsInboundChannels.Transaction;
                    itemPickAble.UmsSubChannel = channel;
                }
                // Follow-up user and time are set only when a resubmission type was read.
                if (!string.IsNullOrEmpty(resubmissiontype))
                {
                    itemPickAble.FollowUpUserName = followupagent;
                    itemPickAble.FollowUpDateTime = resubmitDate;
                }
                ltRtn.Add(itemPickAble);
            }

        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
        return ltRtn;
    }
    }
}
