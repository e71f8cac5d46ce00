/*
 * Describes one value-dependent UMS job read from a positional DataItems record: a description,
 * job id, channel code, mode, comparison value and operator, an address source or address field
 * id, and a send-date position with signed hour offset. A comparer built from the field id, value
 * and operator decides through Matched whether the job applies to a call context. The single
 * address field id feeds whichever of the SMS, fax or email indexes matches the channel, and the
 * letter channel uses an address source instead.
 */
namespace AgentClient.Core.Dialer.ConfigData
{
    using System;
    using Enums;
    using ToGo;
    using Ums.UmsChannels;

    public class ValueDependentUmsJob : DialerUmsJob, IAddressImportSetting
    {
        private readonly string description;
        private readonly UmsAddressSource umsLetterSource;
        /// <summary>
        /// Meaningful only for SMS, fax and email jobs; it is -1 for letters.
        /// </summary>
        private readonly int optValueAddressFieldId;
        private readonly int positionOrOptFieldId;
        private readonly OptValueTermComparer optValueTermComparer;

        private readonly int positionForSendDate;
        private readonly double offsetForSendingDateInHours;

        #region Public

        public ValueDependentUmsJob(int positionOrOptFieldId, Communication.DataItems dataItems)
        {
            this.positionOrOptFieldId = positionOrOptFieldId;

            description = dataItems[0].GetString(string.Empty);
            JobId = dataItems[1].GetInt(0);

            // Codes 0 to 3 select email, fax, SMS and letter; any other code, including the -1
            // default, gives Nothing.
            switch (dataItems[2].GetInt(- 1))
            {
                case 0 :
                    Channel = UmsChannelKind.Email;
                    break;
                case 1:
                    Channel = UmsChannelKind.Fax;
                    break;
                case 2:
                    Channel = UmsChannelKind.Sms;
                    break;
                case 3:
                    Channel = UmsChannelKind.Letter;
                    break;
                default :
                    Channel = UmsChannelKind.Nothing;
                    break;
            }
            
            // The value passed to GetInt here is item 2's channel code, read with a default of 0,
            // not a fixed constant.
            Mode = (DialerUmsMode)(dataItems[3].GetInt(dataItems[2].GetInt(0)));

            string compareValue = dataItems[4].GetString(string.Empty);
            string comparisonOperator = dataItems[5].GetString(string.Empty);
            optValueTermComparer = new OptValueTermComparer(positionOrOptFieldId, compareValue, comparisonOperator);

            // Item 6 has two meanings: an address source for letters, or an optional-field id for
            // every other channel.
            if (Channel == UmsChannelKind.Letter)
            {
                umsLetterSource = (UmsAddressSource)dataItems[6].GetInt(-1);
                optValueAddressFieldId = -1;
            }
            else
            {
                umsLetterSource = UmsAddressSource.None;
                optValueAddressFieldId = dataItems[6].GetInt(-1);
            }

            // The offset is read as an integer count of hours and is then stored as a double.
            positionForSendDate = dataItems[7].GetInt(-1);
            string plusOrMinusSign = dataItems[8].GetString(string.Empty);
            offsetForSendingDateInHours = dataItems[9].GetInt(0);

            // Only an exact "-" negates the offset; for example, sign "-" with 24 gives -24.0
            // hours, and any other sign leaves it positive.
            if (!string.IsNullOrEmpty(plusOrMinusSign) && plusOrMinusSign.Equals("-"))
                offsetForSendingDateInHours = -offsetForSendingDateInHours;
        }

        public string Description
        {
            get { return description; }
        }

        public UmsAddressSource UmsLetterSource
        {
            get { return umsLetterSource; }
        }

        /// <summary>
        /// These three getters expose the address field id only for the matching channel: with
        /// Channel Fax and item 6 equal to 5, UmsFaxIndex is 5 while UmsSmsIndex and UmsEmailIndex
        /// are -1.
        /// </summary>
        public int UmsSmsIndex
        {
            get { return Channel == UmsChannelKind.Sms ? optValueAddressFieldId : -1; }
        }

        public int UmsFaxIndex
        {
            get { return Channel == UmsChannelKind.Fax ? optValueAddressFieldId : -1; }
        }

        public int UmsEmailIndex
        {
            get { return Channel == UmsChannelKind.Email ? optValueAddressFieldId : -1; }
        }

        public int PositionForSendDate
        {
            get { return positionForSendDate; }
        }

        public double OffsetForSendingDateInHours
        {
            get { return offsetForSendingDateInHours; }
        }

        /// <summary>
        /// Delegates fully to the comparer built in the constructor; this class adds no logic of
        /// its own.
        /// </summary>
        public bool Matched(NewCallContext newCallContext)
        {
            return optValueTermComparer.Matched(newCallContext);
        }

        public override string ToString()
        {
            return string.Format("ValueDependentUmsJob '{0}' CompareValue={1}, OptionalFieldIndex={2}, Complexor={3}, JobId={4}", description, optValueTermComparer.CompareValue, positionOrOptFieldId, optValueTermComparer.ComparisonOperator, JobId);
        }

        #endregion
    }
}
