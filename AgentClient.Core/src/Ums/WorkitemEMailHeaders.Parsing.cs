/*
 * Fills this class's sender, recipient, phone, subject, message-id, references and sent-date
 * values from a dynamic workitem object in one pass at construction. Address entries are sorted by
 * their type (from, to, cc, bcc) and content headers by their name, each compared in lower case so
 * letter case never matters. Entries or headers with any other type or name are ignored.
 */
using System;

namespace AgentClient.Core.Ums
{
    public partial class WorkitemEMailHeaders
    {
        /// <summary>
        /// Stays empty unless a references header is found; a non-empty value is kept with a
        /// trailing line break.
        /// </summary>
        private readonly string references = string.Empty;

        public WorkitemEMailHeaders(dynamic workitem)
        {
            if (workitem.addressInformation != null)
            {
                // GetList yields the address entries as a sequence; when several entries share a
                // type, the from and to values keep the last one seen.
                foreach (dynamic header in AgentClient.Core.Ums.XSD.DynamicXml.GetList(workitem.addressInformation.address))
                {
                    if (header.type.ToString().ToLower() == "from")
                    {
                        // The cloned sender entry is retyped as "to", so it can be used as a
                        // recipient entry.
                        fromAddressesComplete = header.Clone();
                        ((dynamic)fromAddressesComplete).type = "to";
                        if (header.mailaddress != null)
                        {
                            fromAddresses = header.mailaddress.Value;

                            if (header.name != null)
                            {
                                string finalName = "";
                                dynamic fromName = header.name;
                                if (fromName.fullName != null)
                                {
                                    finalName += fromName.fullName.Value;
                                }
                                else
                                {
                                    if (fromName.firstName != null)
                                    {
                                        finalName += fromName.firstName.Value;
                                    }

                                    if (fromName.lastName != null)
                                    {
                                        finalName += " " + fromName.lastName.Value;
                                    }
                                }

                                finalName = finalName + " <" + fromAddresses + ">";
                                fromAddresses = finalName;
                            }
                        }

                        // The phone number is read even when the entry has no mail address.
                        if (header.phonenumber != null)
                        {
                            fromPhonenumber = header.phonenumber.Value;
                        }
                    }

                    if (header.type.ToString().ToLower() == "to")
                    {
                        if (header.mailaddress != null)
                        {
                            // Unlike cc and bcc, only a single to address is kept.
                            toAddresses = header.mailaddress.Value;
                        }

                        if (header.phonenumber != null)
                        {
                            toPhonenumber = header.phonenumber.Value;
                        }
                    }

                    if (header.type.ToString().ToLower() == "cc")
                    {
                        if (header.mailaddress != null)
                        {
                            // Each cc address is appended with a "; " separator. For example, "a"
                            // and "b" build "a; b; ", which the trim below turns into "a; b".
                            ccAddresses += header.mailaddress.Value + "; ";
                        }
                    }

                    if (header.type.ToString().ToLower() == "bcc")
                    {
                        if (header.mailaddress != null)
                        {
                            bccAddresses += header.mailaddress.Value + "; ";
                        }
                    }
                }
                //Removing the last character which is a redundant semicolon
                ccAddresses = ccAddresses?.TrimEnd(';', ' ');
                bccAddresses = bccAddresses?.TrimEnd(';', ' ');
            }
            else
            {
                workitem.addressInformation();
            }

            if (workitem.content != null)
            {
                if (workitem.content.headers != null)
                {
                    // The else-if chain lets each header set at most one field, and a repeated
                    // header name overwrites the earlier value.
                    foreach (dynamic header in AgentClient.Core.Ums.XSD.DynamicXml.GetList(workitem.content.headers.header))
                    {
                        if (header.name.ToString().ToLower() == "subject")
                        {
                            subject = header.Value;
                        }
                        else if (header.name.ToString().ToLower() == "subject-classifier")
                        {
                            subjectClassifier = header.Value;
                        }
                        else if (header.name.ToString().ToLower() == "message-id")
                        {
                            messageId = header.Value;
                        }
                        else if (header.name.ToString().ToLower() == "references")
                        {
                            references = header.Value;
                            // The line break is added only to a non-empty value, so a blank
                            // references header leaves the field empty.
                            if (!string.IsNullOrEmpty(references)) references += Environment.NewLine;
                        }
                        else if (header.name.ToString().ToLower() == "date")
                        {
                            // Any exception from parsing the date is caught and recorded as
                            // DateTimeOffset.MinValue, so an unreadable date never stops
                            // construction.
                            try
                            {
                                sentDate = EmsTransaction.GetTransactionDateTime(header.Value);
                            }
                            catch (Exception)
                            {
                                sentDate = DateTimeOffset.MinValue;
                            }
                        }
                    }
                }
            }
            else
            {
                workitem.content();
            }
        }
    }
}
