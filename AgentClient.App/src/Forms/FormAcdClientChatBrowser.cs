using AgentClient.App.Controls;
using AgentClient.Core.Session;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The chat browser window: the web browser window with its control set up for chats.
    /// </summary>
    internal class FormAcdClientChatBrowser : FormAcdClientWebBrowser
    {
        internal FormAcdClientChatBrowser(AcdSession acdSession, AgentClientScriptingInterface scriptInterface)
            : base(acdSession, scriptInterface, true)
        {
        }
    }
}
