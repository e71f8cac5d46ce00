/*
 * Serializable postal address for a person or a company that doubles as a letter address by
 * mapping its fields onto letter lines. With a company name set, the first name line is the
 * company and the second is the person. Without one, the person comes first and the department
 * second. Equality covers all nine fields but the hash only six, which stays consistent because
 * equal addresses still hash alike. Fields start empty, yet constructors and setters accept null.
 */
using System;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums;

namespace AgentClient.Core.Common
{
    [Serializable]
    public class MailingAddress : ILetterAddress
    {
        /// <summary>
        /// Fields start empty rather than null, so the six-argument constructor leaves company,
        /// location and department empty.
        /// </summary>
        private string companyName = string.Empty;
        private string companyLocation = string.Empty;
        private string department = string.Empty;
        private string lastName = string.Empty;
        private string firstName = string.Empty;
        private string street = string.Empty;
        private string number = string.Empty;
        private string cityName = string.Empty;
        private string zipCode = string.Empty;

        public MailingAddress()
        {
        }

        /// <summary>
        /// Arguments are stored as given; null is not replaced with an empty string.
        /// </summary>
        public MailingAddress(string lastName, string firstName, string street, string number,
            string cityName, string zipCode, string companyName, string companyLocation, string department)
        {
            this.lastName = lastName;
            this.firstName = firstName;
            this.street = street;
            this.number = number;
            this.cityName = cityName;
            this.zipCode = zipCode;
            this.companyName = companyName;
            this.companyLocation = companyLocation;
            this.department = department;
        }

        public MailingAddress(string lastName, string firstName, string street, string number,
            string cityName, string zipCode)
        {
            this.lastName = lastName;
            this.firstName = firstName;
            this.street = street;
            this.number = number;
            this.cityName = cityName;
            this.zipCode = zipCode;
        }

        public string Department
        {
            get { return department; }
            set { department = value; }
        }

        public string CompanyLocation
        {
            get { return companyLocation; }
            set { companyLocation = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string CityName
        {
            get { return cityName; }
            set { cityName = value; }
        }

        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }

        /// <summary>
        /// Joins with a space and trims, so "Main St" and "5" give "Main St 5", and a missing
        /// number leaves just "Main St". string.Format renders null as empty text.
        /// </summary>
        public string StreetAndNumber
        {
            get { return string.Format("{0} {1}", street, number).Trim(); }
        }
        /// <summary>
        /// First name, then last name, trimmed so that one missing part leaves no stray space.
        /// </summary>
        public string CompleteName
        {
            get { return string.Format("{0} {1}", firstName, LastName).Trim(); }
        }


        /// <summary>
        /// Accepts subclasses through the as cast. Each string field is compared by value through
        /// object.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            MailingAddress myAddress = obj as MailingAddress;
            if (myAddress == null) return false;
            if (ReferenceEquals(this, myAddress)) return true;

            return Equals(myAddress.lastName, lastName)
                   && Equals(myAddress.firstName, firstName)
                   && Equals(myAddress.street, street)
                   && Equals(myAddress.number, number)
                   && Equals(myAddress.cityName, cityName)
                   && Equals(myAddress.zipCode, zipCode)
                   && Equals(myAddress.companyName, companyName)
                   && Equals(myAddress.companyLocation, companyLocation)
                   && Equals(myAddress.department, department);
        }

        /// <summary>
        /// Company name, location and department are left out, so addresses that differ only there
        /// share a hash and Equals separates them. unchecked lets the 397 multiplications wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = lastName != null ? lastName.GetHashCode() : 0;
                result = (result * 397) ^ (firstName != null ? firstName.GetHashCode() : 0);
                result = (result * 397) ^ (street != null ? street.GetHashCode() : 0);
                result = (result * 397) ^ (number != null ? number.GetHashCode() : 0);
                result = (result * 397) ^ (cityName != null ? cityName.GetHashCode() : 0);
                result = (result * 397) ^ (zipCode != null ? zipCode.GetHashCode() : 0);
                return result;
            }
        }

        /// <summary>
        /// No salutation is stored, so this is always empty.
        /// </summary>
        public string Salutation
        {
            get { return string.Empty; }
        }

        public string Name1
        {
            // A company name that is empty or only whitespace counts as none. companyName must not
            // be null here, since Trim is called on it. For example, company "Example Ltd" gives
            // that text, while no company gives the full person name.
            get { return companyName.Trim().Length > 0 ? companyName : CompleteName; }
        }

        public string Name2
        {
            // Mirrors Name1: the person's name when a company fills the first line, otherwise the
            // department.
            get { return companyName.Trim().Length > 0 ? CompleteName : Department; }
        }

        /// <summary>
        /// Not stored; always empty.
        /// </summary>
        public string Name3
        {
            get { return string.Empty; }
        }

        public string HouseNumber
        {
            // Same value as Number, under the name the letter interface expects.
            get { return number; }
        }

        public string City
        {
            get { return cityName; }
        }

        /// <summary>
        /// Country and country code are not stored and are always empty.
        /// </summary>
        public string Country
        {
            get { return string.Empty; }
        }

        public string CountryCode
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// True only when all nine fields are null or empty; whitespace counts as content.
        /// </summary>
        internal bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(companyName) && string.IsNullOrEmpty(companyLocation) &&
                       string.IsNullOrEmpty(department) && string.IsNullOrEmpty(lastName) &&
                       string.IsNullOrEmpty(firstName) &&
                       string.IsNullOrEmpty(street) && string.IsNullOrEmpty(number) && string.IsNullOrEmpty(cityName) &&
                       string.IsNullOrEmpty(zipCode);
            }
        }

        /// <summary>
        /// Maps each letter field to its property. Any enum value not handled throws
        /// ArgumentOutOfRangeException naming the parameter.
        /// </summary>
        public string GetField(LetterAddressFields letterAddressFields)
        {
            switch (letterAddressFields)
            {
                case LetterAddressFields.Salutation:
                    return Salutation;
                case LetterAddressFields.Name1:
                    return Name1;
                case LetterAddressFields.Name2:
                    return Name2;
                case LetterAddressFields.Name3:
                    return Name3;
                case LetterAddressFields.Street:
                    return Street;
                case LetterAddressFields.HouseNumber:
                    return HouseNumber;
                case LetterAddressFields.ZipCode:
                    return ZipCode;
                case LetterAddressFields.City:
                    return City;
                case LetterAddressFields.Country:
                    return Country;
                case LetterAddressFields.CountryCode:
                    return CountryCode;
                default:
                    throw new ArgumentOutOfRangeException("letterAddressFields");
            }
        }
    }
}
