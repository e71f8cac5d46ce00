using System.Globalization;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// A dialer campaign by id and name. While HideName is set, the name shown is the campaign id.
    /// </summary>
    public class Campaign
    {
        public static readonly Campaign Empty = new Campaign(0, string.Empty);

        private readonly int id;
        private readonly string name;

        public Campaign(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return HideName ? id.ToString(CultureInfo.InvariantCulture) : name; }
        }

        public bool HideName { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
