/*
 * Parses the pickable-emails response payload into a timestamp and a list of PickAbleEmail
 * entries. The constructor splits the raw data with DataItems, reads item 1 as the topicality time
 * and walks each row under item 2, choosing a plain or an extended entry by the row's length.
 * Extended rows add decoded contact fields, an information history, channel data and follow-up
 * details, and fall back to the plain form whenever building them throws. Both results are set
 * once in the constructor and exposed through internal read-only properties.
 */
using System;
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.EmailPicking
{
    /// <summary>
    /// The attribute binds this class to the AcdPickableEmailsResponse message id, and the
    /// constructor takes the header and the raw data string.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdPickableEmailsResponse)]
    public class PickAbleEmailsResponse : PowerMessage
    {
        /// <summary>
        /// Time stamp of the list, read from item 1 of the payload.
        /// </summary>
        private readonly DateTime topicality;
        private readonly System.Collections.Generic.List<PickAbleEmail> pickAbleEmails;

        public PickAbleEmailsResponse(PowerHeader header, string data)
            : base(header)
        {
            // Item 1 is a single date and item 2 is a nested collection holding one DataItems row
            // per email.
            DataItems dataItems = new DataItems(data);
            topicality = dataItems[1].GetDateTime();
            pickAbleEmails = new System.Collections.Generic.List<PickAbleEmail>();
            // Each row is itself a DataItems, so Count is its number of fields and dataItem[14] or
            // dataItem[15] are nested sub-rows.
            foreach (DataItems dataItem in dataItems[2])
            {
                // Short rows of 9 to 11 items keep only the base fields; rows with fewer than 9
                // items are dropped.
                if (dataItem.Count < 12)
                {
                    // For example, a row with 10 items yields a plain entry with an empty history,
                    // while a row with 8 items adds nothing.
                    if (dataItem.Count >= 9)
                        pickAbleEmails.Add(new PickAbleEmail(dataItem[0].GetInt(),
                                                          dataItem[1].GetString(),
                                                          dataItem[2].GetString(),
                                                          dataItem[3].GetString(),
                                                          dataItem[4].GetInt(),
                                                          dataItem[5].GetString(),
                                                          dataItem[8].GetDateTime(),
                                                          PickTyp.Email,
                                                          ""));
                    // Skips the extended parsing, which needs at least 12 items for the decoded
                    // fields at indexes 10 to 12.
                    continue;
                }
                // Reads index 13 only when the row has more than 13 items; otherwise the history
                // is left empty.
                string informationHistory = dataItem.Count >= 14 ? dataItem[13].GetString() : string.Empty;
                // Everything from decoding to the follow-up fields is guarded, so the plain entry
                // in the catch is added exactly once per failing row.
                try
                {
                    // Items 10 to 12 hold Base64 names and e-mail; empty decoded values fall back
                    // to the plain fields 1 to 3.
                    string email = DecodeBase64Decode(dataItem[12].GetString());
                    string firstName = DecodeBase64Decode(dataItem[11].GetString());
                    string lastName = DecodeBase64Decode(dataItem[10].GetString());
                    // Items 0, 4, 5 and 8 are read from the same positions as in the plain form;
                    // items 6 and 7 are not used.
                    PickAbleEmail pickAbleEmail = new PickAbleEmail(dataItem[0].GetInt(),
                                                         string.IsNullOrEmpty(firstName) ? dataItem[1].GetString() : firstName,
                                                         string.IsNullOrEmpty(lastName) ? dataItem[2].GetString() : lastName,
                                                         string.IsNullOrEmpty(email) ? dataItem[3].GetString() : email,
                                                         dataItem[4].GetInt(),
                                                         dataItem[5].GetString(),
                                                         dataItem[8].GetDateTime(),
                                                         PickTyp.Email,
                                                         informationHistory);
                    // A row with 12 or 13 items gets UmsChannel -1 and an empty sub-channel value.
                    pickAbleEmail.UmsChannel = dataItem.Count >= 14 ? dataItem[14][0].GetInt() : -1;
                    string subChannelHistory = dataItem.Count >= 14 ? dataItem[14][1].GetString() : string.Empty;
                    pickAbleEmail.setSubChannel(subChannelHistory);
                    // Index 15 has no length check; if it is missing, the catch adds the plain
                    // entry instead.
                    DateTime followUp = dataItem[15][0].GetDateTime();
                    // Items 0 to 2 of sub-row 15 hold the follow-up date, whether it is bound to
                    // one agent, and that agent's name.
                    bool isUserSpecific = dataItem[15][1].GetBool();
                    string followUpName = dataItem[15][2].GetString();
                    // Ticks of zero means no follow-up date is set.
                    if (followUp.Ticks > 0) {
                        pickAbleEmail.FollowUpDateTime = followUp;
                        if (isUserSpecific) {
                            pickAbleEmail.FollowUpUserName = followUpName;
                        } else {
                            // A follow-up not bound to one agent shows the global caption.
                            pickAbleEmail.FollowUpUserName = Resources.Captions.Global;
                        }
                    } else {
                        pickAbleEmail.FollowUpUserName = "no WV: agentname";
                        pickAbleEmail.FollowUpUserName = "no WV: Captions.Global";
                    }
                    // Only reached when every step above succeeded; otherwise the catch adds the
                    // entry.
                    pickAbleEmails.Add(pickAbleEmail);
                }
                catch
                {
                    // Any decode or parse failure falls back to an entry built from the plain
                    // fields only.
                    pickAbleEmails.Add(new PickAbleEmail(dataItem[0].GetInt(),
                                                         dataItem[1].GetString(),
                                                         dataItem[2].GetString(),
                                                         dataItem[3].GetString(),
                                                         dataItem[4].GetInt(),
                                                         dataItem[5].GetString(),
                                                         dataItem[8].GetDateTime(),
                                                        PickTyp.Email,
                                                        ""));
                }
            }
        }

        /// <summary>
        /// Returns the list built in the constructor itself rather than a copy, so changes made by
        /// callers are seen by every later reader.
        /// </summary>
        internal System.Collections.Generic.List<PickAbleEmail> PickAbleEmails
        {
            get { return pickAbleEmails; }
        }

        internal DateTime Topicality
        {
            get { return topicality; }
        }

        public override string ToString()
        {
            // Reports only the entry count and the time stamp, not the entries.
            return string.Format("PickAbleEmailsResponse Count={0} Topicality={1}", PickAbleEmails.Count, topicality);
        }
    }
}
