/*
 * Pairs a chat user's name with a chat direction, both fixed once the constructor sets them.
 */
namespace AgentClient.Core.Ums
{
    public class EmsChatUser
    {
        public EmsChatUser(string userName, ChatDirection direction )
        {
            Name = userName;
            Direction = direction;
        }
        public ChatDirection Direction { get; private set; }
        public string Name { get; private set; }
    }
}
