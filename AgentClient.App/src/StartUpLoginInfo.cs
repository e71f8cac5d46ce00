/*
 * Carries the login values taken from the command line. Only HasUsed can be changed from outside,
 * and it starts false.
 */
namespace AgentClient.App
{
    public class StartUpLoginInfo
    {
        public int ConfigId { get; private set; }
        public string UserName { get; private set; }
        public string Pin { get; private set; }
        public string Password { get; private set; }
        public bool HasUsed { get; set; }

        public StartUpLoginInfo(string userName, string pin, string password, int configId)
        {
            ConfigId = configId;
            UserName = userName;
            Pin = pin;
            Password = password;
            HasUsed = false;
        }
    }
}
