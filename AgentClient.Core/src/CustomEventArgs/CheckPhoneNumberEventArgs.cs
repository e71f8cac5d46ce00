/*
 * Tells event handlers whether a phone number is permitted for a to-go id, built either from a
 * CheckPhoneNumberResponse or from the three values passed one by one.
 */
using System;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.CustomEventArgs
{
    public class CheckPhoneNumberEventArgs : EventArgs
    {
        private readonly string phoneNumber;
        private readonly int toGoId;
        private readonly bool numberPermitted;

        /// <summary>
        /// Copies the three values out of the response here, so a null response throws at
        /// construction.
        /// </summary>
        public CheckPhoneNumberEventArgs(CheckPhoneNumberResponse response)
        {
            this.phoneNumber = response.PhoneNumber;
            this.numberPermitted = response.NumberPermitted;
            this.toGoId = response.ToGoId;
        }

        /// <summary>
        /// Takes the values as given with no checks; the parameter order is number, id, then flag.
        /// </summary>
        public CheckPhoneNumberEventArgs(string phoneNumber, int toGoId, bool numberPermitted)
        {
            this.phoneNumber = phoneNumber;
            this.numberPermitted = numberPermitted;
            this.toGoId = toGoId;
        }

        public bool NumberPermitted
        {
            get
            {
                return this.numberPermitted;
            }
        }

        public int ToGoId
        {
            get
            {
                return this.toGoId;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return this.phoneNumber;
            }
        }
    }
}
