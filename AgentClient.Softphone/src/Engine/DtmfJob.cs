/*
 * Holds one fixed string of DTMF digits, set by the constructor and read through Digits.
 */
namespace AgentClient.Softphone.Engine
{
    public class DtmfJob
    {
        private readonly string digits;

        public DtmfJob(string digits)
        {
            this.digits = digits;
        }

        public string Digits
        {
            get { return this.digits; }
        }
    }
}
