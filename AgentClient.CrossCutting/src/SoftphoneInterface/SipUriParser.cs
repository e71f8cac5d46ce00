/*
 * Splits a string of the form user@host:port into its three parts once, in the constructor, and
 * exposes them read-only. There is no scheme handling, so "sip:100@pbx" yields the user "sip:100".
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    public class SipUriParser
    {
        private readonly string user;

        private readonly int port;

        private readonly string host;

        public SipUriParser(string uriString)
        {
            // "100@pbx:5060" gives user "100", host "pbx" and port 5060. "100" alone gives that
            // user, an empty host and port 0. A null string throws here.
            string[] splitArray = uriString.Split('@');

            this.user = splitArray[0];

            if (splitArray.Length > 1)
            {
                splitArray = splitArray[1].Split(':');
                this.host = splitArray[0];

                if (splitArray.Length > 1)
                {
                    // A non-numeric port leaves port 0, because TryParse writes 0 when it fails.
                    // Text after a second ':' or a second '@' is ignored.
                    int.TryParse(splitArray[1], out this.port);
                }
            }
            else
            {
                this.host = string.Empty;
            }
        }

        public string Host
        {
            get { return this.host; }
        }

        public int Port
        {
            get { return this.port; }
        }

        public string User
        {
            get { return this.user; }
        }
    }
}
