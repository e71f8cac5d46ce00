// Stand-in for the Lync client API (Microsoft.Lync.Model): the client, its signed-in user and
// that user's contact, as the Lync integration of AgentClient.Core reaches them. No Lync host runs
// beside this client, so GetClient reports the host as not found.
using System;

namespace Microsoft.Lync.Model
{
    public class Client
    {
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public Self Self { get; protected set; }
    }

    public class LyncClient : Client
    {
        /// <summary>Attaches to the running Lync host; there is none, so this always throws.</summary>
        public static LyncClient GetClient(bool sideBySide)
        {
            throw new ClientNotFoundException("No Lync host process is running.");
        }
    }

    public class Self
    {
        public Contact Contact { get; protected set; }
    }

    public class Contact
    {
        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public virtual object GetContactInformation(ContactInformationType informationType)
        {
            return informationType == ContactInformationType.Availability ? (object)ContactAvailability.None : null;
        }
    }

    public class ClientNotFoundException : Exception
    {
        public ClientNotFoundException(string message) : base(message)
        {
        }
    }
}
