/*
 * Parses a TextModuleResponse payload into TextModule objects. Each item is read as id, name,
 * content, topicality and attachment list, and items with id 0 are skipped.
 */
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core;
namespace AgentClient.Core.TextModules
{
    using Core.Communication;

    /// <summary>
    /// The attribute ties this class to the TextModuleResponse message id.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.TextModuleResponse)]
    public class TextModuleResponse : PowerMessage
    {
        #region Fields
        private readonly List<TextModule> textModules; 
        #endregion

        #region Construction

        public TextModuleResponse(PowerHeader header, string data)
            : base(header)
        {
            var tmcc = new DataItems(data);
            textModules = new List<TextModule>();
            foreach (var t in tmcc)
            {
                var id = t[0].GetInt();
                if (id == 0) continue;
                var name = t[1].GetString();
                var content = t[2].GetString();
				var topicality = t[3].GetDateTime();
                // The fifth element is handed over whole as the attachment item list; TextModule
                // keeps only ids above 0.
                var attachments = t[4];
                textModules.Add(new TextModule(id, name, content, topicality, attachments));
            }
        } 
        #endregion

        #region Properties

        public IEnumerable<TextModule> TextModules
        {
            get { return textModules; }
        } 

        #endregion
    }
}
