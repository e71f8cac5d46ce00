/*
 * Immutable name-and-type pair identifying a view profile, passed as the list for
 * InquireViewProfile requests; ToString renders it as "name (type)", for example "Sales (Agent)".
 */
namespace AgentClient.Core.ViewProfiles
{
    public class ProfileInfo
    {

        private readonly string name;
        private readonly ProfileTypes profileType;

        public ProfileInfo(string name, ProfileTypes profileType)
        {
            this.name = name;
            this.profileType = profileType;
        }

        public ProfileTypes ProfileType
        {
            get { return profileType; }
        }

        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, profileType);
        }
    }
}
