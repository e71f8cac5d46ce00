using System.Collections.Generic;

namespace AgentClient.Core.Acd.ConfigData
{
    /// <summary>
    /// Named group of speed dials. The list passed in is stored as given, not copied.
    /// </summary>
    public class QuickDialGroup
    {
        private readonly string name;
        private readonly List<AcdQuickDial> quickDials;

        public QuickDialGroup(string name, List<AcdQuickDial> quickDials)
        {
            this.name = name;
            this.quickDials = quickDials;
        }

        /// <summary>
        /// List of quick dials in this group
        /// </summary>
        public IList<AcdQuickDial> QuickDials
        {
            get { return quickDials; }
        }

        /// <summary>
        /// Name of this group as defined by user
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return string.Format("QuickDialGroup {0}", name);
        }
    }
}
