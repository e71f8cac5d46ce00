/*
 * Describes one TAPI line as the controller sets it up. The line's ids, its owner, its own phone
 * number parts and its dialing prefix are read from a single data item. GetAddressTo uses those
 * parts to work out the shortest dial string that reaches another address from this line. It
 * compares the country, then the area, then the main number, and adds trunk prefixes only where
 * the target lies outside this line's scope. The international trunk prefix defaults to "00" and
 * the national one is fixed at "0".
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.TapiController
{
    public class LineSetupInfo
    {
        private int permanentLineId;
        private int lineDeviceId;
        private LineOwnerType ownerType;
        private int ownerId;
        private int countryCode;
        private string areaCode = string.Empty;
        private string mainNumber = string.Empty;
        private string prefix = string.Empty;

        private string trunkPrefixInt = "00";
        private const string trunkPrefixNat = "0";

        /// <summary>
        /// Expects at least nine sub-items in a fixed order; SetupTapiDevices catches and logs the
        /// exception from a malformed item.
        /// </summary>
        public LineSetupInfo(DataItems item)
        {
            permanentLineId = item[0].GetInt();
            lineDeviceId = item[1].GetInt();
            ownerType = (LineOwnerType)item[2].GetInt();
            ownerId = item[3].GetInt();
            countryCode = item[4].GetInt();
            areaCode = item[5].GetString();
            mainNumber = item[6].GetString();
            prefix = item[7].GetString();
            AgentNumber = item[8].GetString();
        }

        /// <summary>
        /// Format slots are 0 line prefix, 1 national trunk prefix, 2 international trunk prefix, 3
        /// country, 4 area, 5 main number and 6 extension.
        /// </summary>
        public string GetAddressTo(IAddress to)
        {
            if (to == null) throw new ArgumentNullException("to");

            string template;
            // Another country needs the full international form. Example: prefix "9" to country
            // 44, area "20", main "1234", extension "5" gives "900442012345".
            if (CountryCode != to.CountryCode)
            {
                template = "{0}{2}{3}{4}{5}{6}";
            }
            else if (AreaCode != to.AreaCode)
            {
                template = "{0}{1}{4}{5}{6}";
            }
            else if (MainNumber != to.MainNumber)
            {
                template = "{0}{5}{6}";
            }
            else
            {
                template = "{6}";
            }
            return String.Format(template, Prefix, TrunkPrefixNat, TrunkPrefixInt, to.CountryCode, to.AreaCode, to.MainNumber, to.PartyExtension);
        }

        public int PermanentLineId
        {
            get { return permanentLineId; }
            protected set { permanentLineId = value; }
        }

        public int LineDeviceId
        {
            get { return lineDeviceId; }
            protected set { lineDeviceId = value; }
        }

        public LineOwnerType OwnerType
        {
            get { return ownerType; }
            protected set { ownerType = value; }
        }

        public int OwnerId
        {
            get { return ownerId; }
            protected set { ownerId = value; }
        }

        public int CountryCode
        {
            get { return countryCode; }
            protected set { countryCode = value; }
        }

        public string AreaCode
        {
            get { return areaCode; }
            protected set { areaCode = value; }
        }

        public string MainNumber
        {
            get { return mainNumber; }
            protected set { mainNumber = value; }
        }

        public string Prefix
        {
            get { return prefix; }
            protected set { prefix = value; }
        }

        public string TrunkPrefixInt
        {
            get { return trunkPrefixInt; }
            protected set { trunkPrefixInt = value; }
        }

        public string TrunkPrefixNat
        {
            get { return trunkPrefixNat; }
            protected set { trunkPrefixInt = value; }
        }

        public string AgentNumber { get; private set; }

        public override string ToString()
        {
            return String.Format("PermanentLineId='{0}' LineDeviceId='{1}' OwnerType='{2}' OwnerId='{3}' CountryCode='{4}' AreaCode='{5}' MainNumber='{6}' Prefix='{7}'",
                permanentLineId, lineDeviceId, ownerType, ownerId, countryCode, areaCode, mainNumber, prefix);
        }
    }
}
