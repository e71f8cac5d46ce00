/*
 * Drives a phone over plain HTTP at its IP address. Key presses and dialing go to command.htm as
 * query strings. settings.xml and state_of_gui.htm are fetched and parsed into a name-value
 * collection and a SnomState. Every request goes through one Browser built from the shared
 * credential cache and the proxy URI. Settings XML that fails to parse is repaired by ReadXml and
 * CreateNewXml, one escaped character per retry, and no state is kept between calls.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Xml;

using AgentClient.Core.Snom.SnomPhone.Utils;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Snom.SnomPhone
{
    internal class CommandsSender
    {
        private readonly Browser _browser;
        private string password;

        public CommandsSender(string phoneIpAddress, string username, string password, CredentialCache cache, Uri proxyUri)
        {
            PhoneIpAddress = phoneIpAddress;
            Username = username;
            this.password = password;
            ProxyUri = proxyUri;
            _browser = new Browser(ProxyUri, cache);
        }

        public string PhoneIpAddress { get; private set; }
        public string Username { get; private set; }
        public bool UseCredentials { get { return !string.IsNullOrEmpty(Username) || !string.IsNullOrEmpty(password); } }
        public Uri ProxyUri { get; set; }

        /// <summary>
        /// The action is appended unescaped, so callers pass values that are already URL-encoded
        /// where needed, as SnomKeys does for the sharp key.
        /// </summary>
        private string GetCommandUrl(string action)
        {
            return string.Format("{0}/command.htm?{1}", GetBaseUrl(), action);
        }

        public void SendKey(string keyName)
        {            
            _browser.ExecutePhoneRequestNoResponse(GetCommandUrl(string.Format("key={0}", keyName)));
        }

        public void DialNumber(string number)
        {
            _browser.ExecutePhoneRequestNoResponse(GetCommandUrl(string.Format("number={0}", number)));            
        }

        /// <summary>
        /// Line breaks are removed first so the text is a single line and the parser's LinePosition
        /// works as an index into the string. Each XmlException escapes the offending character and
        /// retries. With the counter check, at most eleven loads are tried before the loop gives up
        /// and returns the document as it stands.
        /// </summary>
        private System.Xml.XmlDocument ReadXml(string xml)
        {
            XmlDocument returnValue = new XmlDocument();

            bool Success = true;

            xml = xml.Replace("\r\n", string.Empty);
            xml = xml.Replace("\n", string.Empty);
            int count = 0;
            while (Success)
            {

                try
                {
                    //just being save
                    if (count > 10)
                    {
                        break;
                    }
                    Success = false;
                    returnValue.LoadXml(xml);
                }
                catch (XmlException ex)
                    
                {
                    xml = CreateNewXml(xml, ex.LinePosition);
                    Success = true;
                    count++;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// LinePosition is 1-based, so pos 5 replaces the character at index 4; a stray &amp; there
        /// becomes &amp;amp;. A character that is not one of the five escaped ones goes back
        /// unchanged, so the next load fails at the same place until ReadXml's limit is reached.
        /// </summary>
        private string CreateNewXml(string xml, int pos)
        {

            string itemstr = xml[pos - 1].ToString();
            string r = replaceIllegalXMLChars(itemstr);
            xml = xml.Substring(0, pos - 1) + r + xml.Substring(pos);
            return xml;
        }

        private static string replaceIllegalXMLChars(string item)
        {
            string retval = item;

            // The ampersand is replaced first so the & inside the entities added below is not
            // escaped again.
            retval = retval.Replace(@"&", "&amp;");
            retval = retval.Replace("\"", "&quot;");
            retval = retval.Replace("'", "&apos;");
            retval = retval.Replace("<", "&lt;");
            retval = retval.Replace(">", "&gt;");

            return retval;
        }

        public NameValueCollection GetSettings()
        {
            string url = string.Format("{0}/settings.xml", GetBaseUrl());
            string xml = _browser.GetContent(url);

            int start = xml.IndexOf("<HTML>", StringComparison.Ordinal);
            if (start >= 0) xml = xml.Substring(start);


            XmlDocument xDoc = ReadXml(xml);

            if (xDoc.DocumentElement == null) return null;
            
            // Entries come from the children of the root's first child. A node with an idx
            // attribute gets that value appended to its name, so <user_name idx="1"> becomes the
            // key user_name1 that SnomPhone reads. A repeated name adds a second value under the
            // same key.
            XmlNode settingsRoot = xDoc.DocumentElement.FirstChild;
            NameValueCollection settings = new NameValueCollection();

            foreach (XmlNode node in settingsRoot.ChildNodes)
            {
                string name = node.Name;
                if (node.Attributes != null)
                {
                    XmlAttribute idxAttribute = node.Attributes["idx"];
                    if (idxAttribute != null)
                    {
                        name += idxAttribute.Value;
                    }
                
                }
                settings.Add(name, node.InnerText);
            }

            return settings;
        }

        private string GetBaseUrl()
        {
            return string.Format("http://{0}", PhoneIpAddress);
        }

        /// <summary>
        /// The STATE section is cut at the first ######### mark. The text after its first | is
        /// split on line breaks, and the second piece, trimmed, is the state: "STATE|\n
        /// idle\n#########" gives "idle". Inbound is true when the TEXTS section contains either
        /// the 14 67 or the 14 82 sequence. A missing section makes an index fail, and that
        /// exception is logged and rethrown.
        /// </summary>
        public SnomState GetPhoneState()
        {
            string ret;
            bool inbound;

            try
            {
                string url = string.Format("{0}/state_of_gui.htm", GetBaseUrl());
                string content = _browser.GetContent(url);

                int start = content.IndexOf("<HTML>", StringComparison.Ordinal);
                if (start >= 0) content = content.Substring(start);

                ret = content.Split(new[] { "STATE" }, StringSplitOptions.None)[1].Split(new[] { "#########" }, StringSplitOptions.None)[0];
                ret = ret.Split(new[] { "|" }, StringSplitOptions.None)[1].Split(new[] { "\n" }, StringSplitOptions.None)[1].Trim();

                string texts = content.Split(new[] { "TEXTS" }, StringSplitOptions.None)[1].Split(new[] { "#########" }, StringSplitOptions.None)[0];
                string[] target1 = texts.Split(new[] { "14 67 " }, StringSplitOptions.None);
                string[] target2 = texts.Split(new[] { "14 82 " }, StringSplitOptions.None);

                inbound = target1.Length > 1 || target2.Length > 1;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                throw;
            }

            var phoneState = new SnomState(ret, inbound);

            return phoneState;
        }

    }
}
