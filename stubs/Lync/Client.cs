// Stand-in for the Lync client API (Microsoft.Lync.Model): the client, its signed-in user and
// that user's contact, as the Lync integration of AgentClient.Core reaches them. The Lync host is
// signed in while lync.txt lies beside this assembly; the user's own availability is that file's
// "availability" line, read again when the file changes. Without the file no host runs, and
// GetClient reports it as not found.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Microsoft.Lync.Model
{
    public class Client
    {
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public Self Self { get; protected set; }
    }

    public class LyncClient : Client
    {
        private static readonly string DataFile = Path.Combine(Path.GetDirectoryName(typeof(LyncClient).Assembly.Location), "lync.txt");
        private static LyncClient host;

        /// <summary>Attaches to the running Lync host: the one signed in while lync.txt is there.</summary>
        public static LyncClient GetClient(bool sideBySide)
        {
            if (!File.Exists(DataFile))
                throw new ClientNotFoundException("No Lync host process is running.");
            return host ?? (host = new LyncClient { Self = new Self(new Contact(DataFile)) });
        }
    }

    public class Self
    {
        internal Self(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; protected set; }
    }

    public class Contact
    {
        private readonly string file;
        private readonly Timer watch;
        private string text;
        private ContactAvailability availability;

        /// <summary>The signed-in user, whose availability is read from the file and again each time it is written.</summary>
        internal Contact(string file)
        {
            this.file = file;
            Read();
            watch = new Timer(state => { if (Read()) ContactInformationChanged?.Invoke(this, new ContactInformationChangedEventArgs()); }, null, 1000, 1000);
        }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public virtual object GetContactInformation(ContactInformationType informationType)
        {
            return informationType == ContactInformationType.Availability ? (object)availability : null;
        }

        /// <summary>
        /// Reads the file; true when the availability changed. A change is told by the text, not the write time: a read
        /// while the file is being written (emptied, then filled) can share its write time with the filled file.
        /// </summary>
        private bool Read()
        {
            try
            {
                var now = File.ReadAllText(file);
                if (now == text)
                    return false;
                text = now;
                var line = now.Split('\n').Select(l => l.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    .FirstOrDefault(w => w.Length > 1 && w[0] == "availability");
                var read = line != null && Enum.TryParse(line[1], true, out ContactAvailability value) ? value : ContactAvailability.None;
                var changed = read != availability;
                availability = read;
                return changed;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }

    public class ClientNotFoundException : Exception
    {
        public ClientNotFoundException(string message) : base(message)
        {
        }
    }
}
