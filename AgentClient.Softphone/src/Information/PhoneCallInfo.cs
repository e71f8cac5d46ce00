/*
 * Gives a call value equality, a matching hash and a text form, all built from its line, its
 * dialled string and its direction.
 */
namespace AgentClient.Softphone.Information
{
    public class PhoneCallInfo
    {
        public LineInfo PhoneLineInfo { get; private set; }

        private string Dial { get; set; }

        private CallDirection Direction { get; set; }

        public PhoneCallInfo(LineInfo phoneLineInfo, string dial, CallDirection type)
        {
            this.PhoneLineInfo = phoneLineInfo;
            // Null becomes empty, so Equals and GetHashCode need no null check on Dial.
            this.Dial = dial ?? string.Empty;
            this.Direction = type;
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }
            var objCallInfo = obj as PhoneCallInfo;
            if (objCallInfo == null)
            {
                return false;
            }
            // LineInfo keeps reference Equals, so two calls match only when they share one
            // LineInfo instance, and that instance must be non-null.
            return this.Direction.Equals(objCallInfo.Direction) && this.Dial.Equals(objCallInfo.Dial) && this.PhoneLineInfo.Equals(objCallInfo.PhoneLineInfo);
        }

        public override int GetHashCode()
        {
            return this.PhoneLineInfo.GetHashCode() + this.Dial.GetHashCode() + this.Direction.GetHashCode();
        }

        public override string ToString()
        {
            // The line prints as LineInfo's full type name, because LineInfo does not override
            // ToString.
            return string.Format("({0}) {1} {2}", this.Direction, this.Dial, this.PhoneLineInfo);
        }
    }
}
