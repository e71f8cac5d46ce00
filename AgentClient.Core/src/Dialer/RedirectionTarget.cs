/*
 * Describes a redirection target by description, phone number and optional service, plus a list of
 * QCheckTuple entries and a personal statistic flag.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Dialer
{
    public class RedirectionTarget
    {
        private List<QCheckTuple> qCheckTuples = new List<QCheckTuple>();
        public RedirectionTarget(string description, string service, string phoneNumber)
        {
            Service = service;
            PhoneNumber = phoneNumber;
            Description = description;
        }

        public RedirectionTarget(string description, string phoneNumber)
        {
            // The two-argument form sets Service to an empty string, not null.
            Service = string.Empty;
            PhoneNumber = phoneNumber;
            Description = description;
        }

        public string Service { get; private set; }

        public string PhoneNumber { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Starts as an empty list. Only subclasses can replace it, but any caller can change its
        /// contents through the getter.
        /// </summary>
        public List<QCheckTuple> QCheckTuples
        {
            get
            {
                return qCheckTuples;
            }
            protected set
            {
                qCheckTuples = value;
            }
        }

        public bool IsPersonalStatisticUnit
        {
            get;
            set;
        }
    }
}
