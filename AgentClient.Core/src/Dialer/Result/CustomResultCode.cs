/*
 * Represents a user-defined call result code that carries a description, two optional UMS jobs and
 * a follow-up flag. When follow-up is required, each display text starts with "# ", which marks
 * these codes in lists.
 */
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.Dialer.Result
{
    public class CustomResultCode : ResultCode
    {
        private readonly string description;
        private readonly DialerUmsJob umsJobFirst;
        private readonly DialerUmsJob umsJobSecond;
        private readonly bool followUpNecessary;

        public CustomResultCode(string code, string description, DialerUmsJob umsJobFirst, DialerUmsJob umsJobSecond, bool followUpNecessary) : base(code)
        {
            this.umsJobSecond = umsJobSecond;
            this.umsJobFirst = umsJobFirst;
            this.description = description;
            this.followUpNecessary = followUpNecessary;
        }

        /// <summary>
        /// Custom codes always require the mandatory regulations to be applied and are never
        /// treated as internal codes.
        /// </summary>
        public override bool RespectMandatoryRegulations
        {
            get { return true; }
        }

        public override bool FollowUpNecessary
        {
            get { return followUpNecessary; }
        }

        public DialerUmsJob UmsJobSecond
        {
            get { return umsJobSecond; }
        }

        public DialerUmsJob UmsJobFirst
        {
            get { return umsJobFirst; }
        }

        public override string LongDescription
        {
            get
            {
                string result = string.Empty;
                // An empty description drops the bracketed part. For example, Code "A1" with
                // follow-up gives "# A1". With description "Call back" it gives "# A1 (Call
                // back)", and without follow-up "A1 (Call back)".
                if (description.Equals(string.Empty))
                {
                    result = followUpNecessary ? string.Format("# {0}", Code) : string.Format("{0}", Code);
                }
                else
                {
                    result = followUpNecessary
                                 ? string.Format("# {0} ({1})", Code, description)
                                 : string.Format("{0} ({1})", Code, description);
                }
                return result;
            }
        }

        public override string Description
        {
            // With follow-up and an empty description this yields just "# ".
            get { return followUpNecessary ? string.Format("# {0}", description) : description; }
        }

        public override string ShortDescription
        {
            get { return followUpNecessary ? string.Format("# {0}", Code) : Code; }
        }

        public override bool IsInternalResultCode
        {
            get { return false; }
        }

        public override string ToString()
        {
            return string.Format("ResultCode Code={0}, Description={1}, UmsJobFirst={2}, UmsJobSecond={3}", Code,
                                 description, umsJobFirst, umsJobSecond);
        }
    }
}
