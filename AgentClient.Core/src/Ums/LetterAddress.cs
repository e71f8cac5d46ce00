/*
 * Keeps a postal letter address as ten text fields in one dictionary keyed by LetterAddressFields,
 * each preset to an empty string. The named properties and GetField/SetField read and write the
 * same entries, so a value set through one is seen through the other. GetJoinedValues flattens
 * every stored value into one delimited string.
 */
using System.Collections;
using System.Collections.Generic;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Ums
{
    public class LetterAddress : ILetterAddress
    {
        /// <summary>
        /// Shared storage behind every property; the constructor fills all ten keys so property
        /// getters always find their key.
        /// </summary>
        private readonly Dictionary<LetterAddressFields, string> addressFields;

        /// <summary>
        /// Presetting each field to empty means a fresh address joins to empty slots rather than
        /// failing on a missing key; GetField for a LetterAddressFields value not added here throws
        /// KeyNotFoundException.
        /// </summary>
        public LetterAddress()
        {
            addressFields = new Dictionary<LetterAddressFields, string>();
            addressFields.Add(LetterAddressFields.Salutation, string.Empty);
            addressFields.Add(LetterAddressFields.Name1, string.Empty);
            addressFields.Add(LetterAddressFields.Name2, string.Empty);
            addressFields.Add(LetterAddressFields.Name3, string.Empty);
            addressFields.Add(LetterAddressFields.Street, string.Empty);
            addressFields.Add(LetterAddressFields.HouseNumber, string.Empty);
            addressFields.Add(LetterAddressFields.ZipCode, string.Empty);
            addressFields.Add(LetterAddressFields.City, string.Empty);
            addressFields.Add(LetterAddressFields.Country, string.Empty);
            addressFields.Add(LetterAddressFields.CountryCode, string.Empty);
        }

        public string Salutation
        {
            get { return addressFields[LetterAddressFields.Salutation]; }
            set { addressFields[LetterAddressFields.Salutation] = value; }
        }

        public string Name1
        {
            get { return addressFields[LetterAddressFields.Name1]; }
            set { addressFields[LetterAddressFields.Name1] = value; }
        }

        public string Name2
        {
            get { return addressFields[LetterAddressFields.Name2]; }
            set { addressFields[LetterAddressFields.Name2] = value; }
        }

        public string Name3
        {
            get { return addressFields[LetterAddressFields.Name3]; }
            set { addressFields[LetterAddressFields.Name3] = value; }
        }

        public string Street
        {
            get { return addressFields[LetterAddressFields.Street]; }
            set { addressFields[LetterAddressFields.Street] = value; }
        }

        public string HouseNumber
        {
            get { return addressFields[LetterAddressFields.HouseNumber]; }
            set { addressFields[LetterAddressFields.HouseNumber] = value; }
        }

        public string ZipCode
        {
            get { return addressFields[LetterAddressFields.ZipCode]; }
            set { addressFields[LetterAddressFields.ZipCode] = value; }
        }

        public string City
        {
            get { return addressFields[LetterAddressFields.City]; }
            set { addressFields[LetterAddressFields.City] = value; }
        }

        public string Country
        {
            get { return addressFields[LetterAddressFields.Country]; }
            set { addressFields[LetterAddressFields.Country] = value; }
        }

        public string CountryCode
        {
            get { return addressFields[LetterAddressFields.CountryCode]; }
            set { addressFields[LetterAddressFields.CountryCode] = value; }
        }

        public string GetField(LetterAddressFields letterAddressFields)
        {
            return addressFields[letterAddressFields];
        }

        /// <summary>
        /// The indexer setter adds the key if it is absent, so a field outside the preset ten
        /// becomes part of GetJoinedValues afterwards.
        /// </summary>
        public void SetField(LetterAddressFields letterAddressFields, string value)
        {
            addressFields[letterAddressFields] = value;
        }

        /// <summary>
        /// Copies the values into a string array and joins them in the dictionary's enumeration
        /// order. Empty fields still take a slot, so a fresh address joined with "|" gives nine
        /// bars and no text; a null value is joined as empty.
        /// </summary>
        public string GetJoinedValues(string delimiter)
        {
            var list = new ArrayList(addressFields.Values);
            return string.Join(delimiter, (string[])list.ToArray(typeof(string)));
        }
    }
}
