/*
 * Passes a CultureInfo to handlers of a client language event; the instance is stored as given and
 * exposed through a read-only property.
 */
using System;
using System.Globalization;

namespace AgentClient.Core.CustomEventArgs
{
    public class ClientLanguageEventArgs : EventArgs 
    {
        private readonly CultureInfo cultureInfo;

        public ClientLanguageEventArgs(CultureInfo cultureInfo)
        {
            this.cultureInfo = cultureInfo;
        }

        public CultureInfo CultureInfo
        {
            get {
                return cultureInfo;
            }
        }
    }
}
