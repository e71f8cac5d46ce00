/*
 * Represents an ACD quick-dial entry on top of the common quick-dial base. It derives its number
 * type from the sign of the id and two visibility flags from the bits of an integer.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.ConfigData
{
    public class AcdQuickDial : QuickDial
    {
        private AcdQuickDialNumberType type = AcdQuickDialNumberType.Normal;

        public AcdQuickDial(int id, string number, string description, bool allGroups, int visibleFlags)
            : base(id, number, description)
        {
            // The type is derived after the base constructor has set Id, which it depends on.
            AllGroups = allGroups;
            SetQuickDialNumberType();
            // Bit 0 sets list visibility and bit 1 sets register visibility; for example, 3 sets
            // both, 2 sets only RegisterVisible, and 0 sets neither.
            ListVisible = (visibleFlags & 0x01) > 0;
            RegisterVisible = (visibleFlags & 0x02) > 0;
        }

        private void SetQuickDialNumberType()
        {
            // Negative ids mark group entries, so -4 gives Group while 0 and 7 give Normal.
            type = Id < 0 ? AcdQuickDialNumberType.Group : AcdQuickDialNumberType.Normal;
        }

        public bool AllGroups { get; protected set; }

        public AcdQuickDialNumberType QuickDialType
        {
            get { return type; }
            protected set { type = value; }
        }

        public bool ListVisible { get; protected set; }

        public bool RegisterVisible { get; protected set; }
    }
}
