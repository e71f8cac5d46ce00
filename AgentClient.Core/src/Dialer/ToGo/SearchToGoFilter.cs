/*
 * Carries the criteria for a toGo search. IsEmpty looks only at the six text criteria, so the
 * entrance number, the campaign id and the two search flags never make a filter non-empty. Every
 * property is a plain read and write with no checks.
 */
namespace AgentClient.Core.Dialer.ToGo
{

    public class SearchToGoFilter
    {
        /// <summary>
        /// lastName starts null, as do customerNumber and toGoPhoneNumber, while firstName, zipCode
        /// and city start as empty strings. IsEmpty treats null and empty alike.
        /// </summary>
        private string lastName;

        private string firstName = string.Empty;

        private string customerNumber;

        private string toGoPhoneNumber;

        private string zipCode = string.Empty;

        private string city = string.Empty;

        /// <summary>
        /// Both search flags start false.
        /// </summary>
        private bool searchAlsoInNewDataSets;

        private bool searchAllPhoneNumbers;

        /// <summary>
        /// Whitespace does not count as empty here: a City of a single space makes the filter
        /// non-empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(lastName)
                               && string.IsNullOrEmpty(firstName)
                               && string.IsNullOrEmpty(customerNumber)
                               && string.IsNullOrEmpty(toGoPhoneNumber)
                               && string.IsNullOrEmpty(zipCode)
                               && string.IsNullOrEmpty(city);

        /// <summary>
        /// Not consulted by IsEmpty.
        /// </summary>
        public string AcdEntranceNumber { get; set; }

        public int CampaignId { get; set; }

        public string LastName
        {
            get
            {
                return this.lastName;
            }

            set
            {
                this.lastName = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstName;
            }

            set
            {
                this.firstName = value;
            }
        }

        public string CustomerNumber
        {
            get
            {
                return this.customerNumber;
            }

            set
            {
                this.customerNumber = value;
            }
        }

        public string ToGoPhoneNumber
        {
            get
            {
                return this.toGoPhoneNumber;
            }

            set
            {
                this.toGoPhoneNumber = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }

            set
            {
                this.zipCode = value;
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }

            set
            {
                this.city = value;
            }
        }

        public bool SearchAlsoInNewDataSets
        {
            get
            {
                return this.searchAlsoInNewDataSets;
            }
            set
            {
                this.searchAlsoInNewDataSets = value;
            }
        }

        public bool SearchAllPhoneNumbers
        {
            get
            {
                return this.searchAllPhoneNumbers;
            }
            set
            {
                this.searchAllPhoneNumbers = value;
            }
        }
    }
}
