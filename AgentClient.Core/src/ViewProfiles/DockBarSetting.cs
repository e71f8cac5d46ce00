/*
 * A serializable dock bar setting; Create loads non-empty XML text into an XmlDocument, so
 * malformed text raises an XmlException from LoadXml.
 */
using System;
using System.Xml;

namespace AgentClient.Core.ViewProfiles
{
    [Serializable]
    public class DockBarSetting
    {
        internal void Create(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
            }
        }

        public string Data { get { return string.Empty; } }
    }
}
