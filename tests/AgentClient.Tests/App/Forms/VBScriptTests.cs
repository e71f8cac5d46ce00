namespace AgentClient.Tests.App.Forms
{
    using System.Linq;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>A workflow script the server sends runs in the VB Script tab and builds its controls.</summary>
    public class VBScriptTests
    {
        [Fact]
        public void ScriptLinesSetTheGridAndItsLabel()
        {
            // The stand-in's thread context: what the session hands on runs on this thread, not on another thread's window.
            using (new StandInSession())
            {
                // The session of an agent that has not reached its server (port 1 has none).
                var agent = new AcdAgent();
                agent.Init(ClientInitData.Deserialize("StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0"));
                var session = new AcdSession(agent, LicenseType.Normal);
                using (var form = new FormClientVBScript(session))
                {
                    form.RunScript("' Begrüßung\r\nSetGrid 1, 2\r\nSetLabel 0,0,\"l1\",\"Hallo Kunde\"\r\nSub Later()\r\n  SetLabel 0,1,\"l2\",\"Später\"\r\nEnd Sub");

                    var label = form.Controls.Find("l1", true).Single();
                    Assert.Equal("Hallo Kunde", label.Text);
                    Assert.Empty(form.Controls.Find("l2", true));
                }

                session.Dispose();
            }
        }
    }
}
